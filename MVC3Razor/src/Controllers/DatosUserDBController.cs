/*
 * Lists, shows, creates, edits and deletes user rows through one LINQ to SQL data context held by
 * the controller instance. Each action reads or changes rows through that context, and changes are
 * written only when SubmitChanges runs. Most failures are caught and turned into a Spanish error
 * message, after which the user list view is shown again. The edit and delete actions each come in
 * pairs: a GET that loads the row into a form, then a POST that saves the change.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using MVC3Razor.Models;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Data.SqlClient;
using System.Data.Sql;

namespace MVC3Razor.Controllers
{
    public class DatosUserDBController : Controller
    {
        /// <summary>
        /// All actions share this context, which tracks the rows it loads so SubmitChanges can
        /// write their changed properties back.
        /// </summary>
        DataClassesDataContext usuariosDB = new DataClassesDataContext();

        
        //Metodo que mostrara la lista de usuarios.
        public ActionResult UsuariosListDB()
        {
            try
            {
                // The query runs later, when the view enumerates it, after this method has already
                // returned.
                IQueryable<UsersDB> dades = from f in usuariosDB.UsersDB orderby f.idUser select f;
                return View(dades);
            }
            catch (Exception e)
            {
                // When the query fails, the view gets a null model.
                return View();
            }


        }
        
        //-------------------------------------------------------------------
        //Metodo que mostrara el detalle del usuario.
        public ActionResult DetailsUser(string id)
        {
            try
            {
                // Convert.ToInt32 throws for non-numeric text and turns null into 0; Single throws
                // on zero or several matches, and the catch handles all of these.
                var usuario = (from f in usuariosDB.UsersDB where f.idUser == Convert.ToInt32(id) select f).Single();
                return View(usuario);
            }
            catch (Exception e)
            {
                ViewBag.error = "No se pueden ver los detalles de este usuario";
                // ToList reads the rows now, so the fallback list is loaded before the view
                // renders.
                return View("UsuariosListDB", usuariosDB.UsersDB.ToList());
            }
        }

        //-------------------------------------------------------------------
        
            public ViewResult EditUser(string id)
            {
                try
                {
                    var usuario = (from f in usuariosDB.UsersDB where f.idUser == Convert.ToInt32(id) select f).Single();
                    return View(usuario);
                }
                catch (Exception e)
                {
                    ViewBag.error = "No se puede editar este usuario";
                    return View("UsuariosListDB", usuariosDB.UsersDB.ToList());
                }
            }

        //------------------------------------------------------
            [HttpPost]
            public ViewResult EditUser(int id, FormCollection collection)
            {
                try
                {
                    // Single throws when no row has this id, which leads to the error message
                    // instead of a save.
                    var usuario = usuariosDB.UsersDB.Single(x => x.idUser == id);
                    // A missing form field makes ToString throw before SubmitChanges, so nothing
                    // is saved.
                    usuario.FirstName = collection["FirstName"].ToString();
                    usuario.LastName = collection["LastName"].ToString();
                    usuario.UserName = collection["UserName"].ToString();
                    usuario.City = collection["City"].ToString();
                    usuariosDB.SubmitChanges(); // actualiza
                }
                catch (Exception e)
                {
                    ViewBag.error = "No se pudo guardar los datos de este usuario";
                }

                // The list is rendered after both success and failure.
                return View("UsuariosListDB", usuariosDB.UsersDB.ToList());
            }

            //---------------------------------------------------------
            public ViewResult CreateUser()
            {
                // The new entity is never attached to the context; it only gives the form an empty
                // model.
                UsersDB usuarioNuevo = new UsersDB();

                //Creo un nuevo usuario
                return View(usuarioNuevo);
            }
            [HttpPost]
            public ViewResult CreateUser(FormCollection collection)
            {
                // SingleOrDefault gives null when no row has this user name, so only new names are
                // inserted; if two rows share the name it throws, and nothing here catches that.
                if ((from f in usuariosDB.UsersDB
                     where f.UserName == collection["UserName"].ToString()
                     select f).SingleOrDefault() == null)
                {
                    UsersDB usuarioNuevo = new UsersDB { UserName = collection["UserName"].ToString(), FirstName = collection["FirstName"].ToString(), LastName = collection["LastName"].ToString(), City = collection["City"].ToString() };
                    usuariosDB.UsersDB.InsertOnSubmit(usuarioNuevo); // agrega
                    usuariosDB.SubmitChanges();
                }
                else
                {
                    ViewBag.error = "Este usuario ya existe en la base de datos";
                }
                return View("UsuariosListDB", usuariosDB.UsersDB.ToList());
            }

            //---------------------------------------------------------------------
            public ViewResult DeleteUser(int id)
            {
                // With no catch here, an unknown id makes Single throw out of the action.
                return View((from f in usuariosDB.UsersDB where f.idUser == id select f).Single());
            }

            //---------------------------------------------------------------------

            [HttpPost]
            public RedirectToRouteResult DeleteUser(string id)
            {
                try
                {
                    var usuario = (from f in usuariosDB.UsersDB where f.idUser == Convert.ToInt32(id) select f).Single();
                    usuariosDB.UsersDB.DeleteOnSubmit(usuario); // borra
                    usuariosDB.SubmitChanges();
                }
                catch (Exception e)
                {
                    // TempData survives into the redirected request, which ViewBag would not.
                    TempData["error"] = "El usuario no se pudo borrar";
                }
                return RedirectToAction("UsuariosListDB");
            }

    }
}
