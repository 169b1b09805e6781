// Stand-in for Unity Gaming Services' Authentication (a sign-in service): no service is reached and
// nobody is signed in, so there is no player id.
namespace Unity.Services.Authentication
{
    public class AuthenticationService
    {
        public static AuthenticationService Instance { get; } = new AuthenticationService();

        public string PlayerId => null;
    }
}
