// Stand-in for the larger site's admin and member sign-in and its access rules, which are outside
// this code and are not rebuilt: one admin is always signed in, and access is always allowed.
namespace EvreTix.Model
{
    public class M_AdminInfo
    {
        public int AdminId { get; set; }
        public string UserName { get; set; }
    }

    public class M_UserInfo
    {
        public string UserName { get; set; }
    }
}

namespace EvreTix.BLL
{
    using EvreTix.Model;

    public class B_Admin
    {
        public void CheckIsLogin() { }

        public M_AdminInfo GetAdminLogin()
        {
            return new M_AdminInfo { AdminId = 1, UserName = "admin" };
        }
    }

    public class B_User
    {
        public M_UserInfo GetLogin()
        {
            return new M_UserInfo { UserName = "admin" };
        }
    }
}

namespace EvreTix.Common
{
    public class function
    {
        public static void AccessRulo() { }
    }
}
