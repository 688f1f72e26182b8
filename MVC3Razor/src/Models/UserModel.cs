/*
 * Holds one user's name fields and city as settable strings, with no checks.
 */
namespace MVC3Razor.Models
{
    public class UserModel
    {
        public string UserName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string City { get; set; }
    }
}
