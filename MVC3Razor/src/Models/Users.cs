using System;
using System.Collections.Generic;
using System.Data.Sql;
using System.Data.SqlClient;

using System.Web.Security;
using System.DirectoryServices;

namespace MVC3Razor.Models
{
        public class Users
        {
            //lista de objetos
            public List<UserModel> listaUsuario;

            //constructor de la clase
            public Users()
            {
                //instancio las variables
                listaUsuario = new List<UserModel>();

                //agrego dos usuarios a la lista
                listaUsuario.Add(new UserModel { UserName = "JuanP", FirstName = "Juan", LastName = "Perez", City = "Buenos Aires" });
                listaUsuario.Add(new UserModel { UserName = "PedroG", FirstName = "Pedro", LastName = "Gomez", City = "Santa Fe" });
            }


            //metodos
            public void Create(UserModel userToCreate)
            {
                // Recorremos la lista de objetos de usuario
                foreach (UserModel userUsr in listaUsuario)
                {
                    if (userUsr.UserName == userToCreate.UserName)
                    {
                        // Si existe el usuario que queremos agregar, producimos una excepción
                        throw new InvalidOperationException(string.Format("El nombre de usuario {0} ya existe.", userUsr.UserName));
                    }
                }

                listaUsuario.Add(userToCreate);
            }


            public void Update(UserModel userToUpdate)
            {
                foreach (UserModel userUsr in listaUsuario)
                {
                    if (userUsr.UserName == userToUpdate.UserName)
                    {
                        listaUsuario.Remove(userUsr);
                        listaUsuario.Add(userToUpdate);
                        break;
                    }
                }
            }


            public void Remove(string usrName)
            {
                foreach (UserModel userUsr in listaUsuario)
                {
                    // Si existe el usuario que queremos borrar, lo borramos de la lista
                    if (userUsr.UserName == usrName)
                    {
                        listaUsuario.Remove(userUsr);
                        break;
                    }
                }
            }


            public UserModel GetUser(string uID)
            {
                UserModel userResult = null;
                // Recorremos la lista de objetos
                foreach (UserModel userUsr in listaUsuario)
                    if (userUsr.UserName == uID)
                        userResult = userUsr;
                return userResult;
            }

        }

}
