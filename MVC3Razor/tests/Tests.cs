/*
 * xUnit tests call DatosUserDBController and Users directly, with no HTTP request involved. For
 * each controller test, the constructor points DataDirectory at a new temp folder, runs the schema
 * script, and seeds JuanP and then PedroG through CreateUser. The tests then refer to those users
 * by ids 1 and 2. The Users test needs no database: it expects a new Users to start with the same
 * two names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using MVC3Razor.Controllers;
using MVC3Razor.Models;
using Xunit;

public class DatosUserDBControllerTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so every controller test starts with a fresh
    /// folder and the same two seeded users.
    /// </summary>
    public DatosUserDBControllerTests()
    {
        // DataDirectory is set before the first data context below is built, and the Guid keeps
        // the folders of different test instances apart.
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        AppDomain.CurrentDomain.SetData("DataDirectory", folder);
        // Climbs four folders up from the test binaries to reach src/App_Data, and sends the whole
        // script as one command.
        new DataClassesDataContext().ExecuteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../src/App_Data/schema.sql")));
        Create("JuanP", "Buenos Aires");
        Create("PedroG", "Santa Fe");
    }

    /// <summary>
    /// FirstName and LastName are fixed, so only UserName and City vary between tests.
    /// </summary>
    static FormCollection Form(string userName, string city)
    {
        return new FormCollection { { "UserName", userName }, { "FirstName", "F" }, { "LastName", "L" }, { "City", city } };
    }

    /// <summary>
    /// Seeding goes through the same CreateUser action the tests check, so a fault there also
    /// breaks the constructor.
    /// </summary>
    static ViewResult Create(string userName, string city)
    {
        return new DatosUserDBController().CreateUser(Form(userName, city));
    }

    /// <summary>
    /// Uses a fresh context ordered by idUser, so index 1 is the second user created.
    /// </summary>
    static List<UsersDB> Users()
    {
        return new DataClassesDataContext().UsersDB.OrderBy(u => u.idUser).ToList();
    }

    [Fact]
    public void ListShowsTheUsersInIdOrder()
    {
        var model = (IEnumerable<UsersDB>)((ViewResult)new DatosUserDBController().UsuariosListDB()).Model;
        Assert.Equal(new[] { "JuanP", "PedroG" }, model.Select(u => u.UserName));
    }

    [Fact]
    public void DetailsShowTheUserOrTheListWithAnError()
    {
        Assert.Equal("Santa Fe", ((UsersDB)((ViewResult)new DatosUserDBController().DetailsUser("2")).Model).City);
        // No seeded user has id 99, so the action falls back to the list view and puts the message
        // in ViewData.
        var unknown = (ViewResult)new DatosUserDBController().DetailsUser("99");
        Assert.Equal("UsuariosListDB", unknown.ViewName);
        Assert.Equal("No se pueden ver los detalles de este usuario", unknown.ViewData["error"]);
    }

    [Fact]
    public void EditSavesTheChangeOrReportsAnUnknownId()
    {
        // EditUser takes an int id, while DetailsUser and DeleteUser take strings.
        new DatosUserDBController().EditUser(2, Form("PedroG", "Rosario"));
        Assert.Equal("Rosario", Users()[1].City);
        var unknown = new DatosUserDBController().EditUser(99, Form("Nadie", "Rosario"));
        Assert.Equal("No se pudo guardar los datos de este usuario", unknown.ViewData["error"]);
    }

    [Fact]
    public void CreateAddsAUserAndRefusesATakenUserName()
    {
        Create("AnaL", "Salta");
        // A taken UserName returns the error, and the check below proves that no row was added.
        Assert.Equal("Este usuario ya existe en la base de datos", Create("JuanP", "Salta").ViewData["error"]);
        Assert.Equal(new[] { "JuanP", "PedroG", "AnaL" }, Users().Select(u => u.UserName));
    }

    [Fact]
    public void DeleteRemovesTheUserAndRedirectsToTheList()
    {
        // Id 1 is JuanP, and the action answers with a redirect whose action route value names the
        // list.
        Assert.Equal("UsuariosListDB", new DatosUserDBController().DeleteUser("1").RouteValues["action"]);
        Assert.Equal("PedroG", Users().Single().UserName);
        // The controller is kept in a variable because the failed delete's message is read from
        // TempData rather than ViewData.
        var unknown = new DatosUserDBController();
        unknown.DeleteUser("99");
        Assert.Equal("El usuario no se pudo borrar", unknown.TempData["error"]);
    }
}

/// <summary>
/// Expects Create to throw InvalidOperationException when the name is already present.
/// </summary>
public class UsersTests
{
    [Fact]
    public void CreateUpdateRemoveAndGetUsers()
    {
        var users = new Users();
        Assert.Equal(new[] { "JuanP", "PedroG" }, users.listaUsuario.Select(u => u.UserName));
        Assert.Throws<InvalidOperationException>(() => users.Create(new UserModel { UserName = "JuanP" }));
        users.Create(new UserModel { UserName = "AnaL" });
        users.Update(new UserModel { UserName = "PedroG", City = "Rosario" });
        Assert.Equal("Rosario", users.GetUser("PedroG").City);
        users.Remove("JuanP");
        Assert.Null(users.GetUser("JuanP"));
        // Starts with 2 users, adds AnaL to make 3, and removing JuanP leaves 2.
        Assert.Equal(2, users.listaUsuario.Count);
    }
}
