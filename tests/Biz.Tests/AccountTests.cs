/*
 * Tests account logins, passwords, login error counts, report accounts, frozen-customer lists and
 * data permissions against the two test databases. xUnit shares one WebApplication among all tests
 * of the class, but builds a new AccountTests for each test and disposes it afterwards. So each
 * test starts from the same seeded rows, and Dispose removes them and anything a test added under
 * the same prefixes.
 */
using System;
using Bravilia.Utilities;
using Xunit;
using static Bravilia.Report.Tests.TestDatabase;

namespace Bravilia.Report.Tests
{
    /// <summary>
    /// Accounts on the MariaDB schema: customer and centre logins, report accounts, frozen customers
    /// of the CRM and data permissions. The tests write their own rows (T12a / t12a.) and remove them.
    /// </summary>
    public class AccountTests : IClassFixture<WebApplication>, IDisposable
    {
        private readonly WebApplication app;

        public AccountTests(WebApplication app)
        {
            this.app = app;
            // Clears rows left by an earlier run that stopped before Dispose, so the inserts below
            // do not meet duplicates.
            Dispose();
            // Parameters are positional: customer T12a01 has name @p0 ("一院"), login t12a.kh and
            // password p1. Customer T12a02 has login t12a.k2 and password p1. Centre user t12a.zx
            // has password z1. Barcode T12a has child barcode T12a01000001.
            Lis("INSERT INTO xt_yymc_print (dh, mc, LoginName, Password2) VALUES (@p1, @p0, @p2, @p3), (@p4, @p5, @p6, @p7);"
                + "INSERT INTO xt_user (logid, username, Password2, status) VALUES (@p8, @p9, @p10, 0);"
                + "INSERT INTO FileRecieveInfoDetail (Barcode, ChildBarcode) VALUES (@p11, @p12)",
                    "一院", "T12a01", "t12a.kh", "p1", "T12a02", "B", "t12a.k2", "p1", "t12a.zx", "Z", "z1", "T12a",
                    "T12a01000001");
            // Report accounts: t12a.kh (AccountType 1, enabled), t12a.off (AccountType 1,
            // disabled) and t12a.a2 (AccountType 2). t12a.kh is linked to customer T12a01.
            // Hospitals T12aA (O1) and T12aB (O2) are frozen; T12aD (O1) has FrozenState 0.
            Center("INSERT INTO T_ReportUsers (UserAccount, AccountType, UserType, Enabled) VALUES (@p0, 1, 2, 1), (@p1, 1, 2, 0), (@p2, 2, 2, 1);"
                + "INSERT INTO T_ReportCustomerUser (T_ReportUsers_UserId, CustomerCode) SELECT UserId, @p3 FROM T_ReportUsers WHERE UserAccount = @p4;"
                + "INSERT INTO braviliacrm.Hospital (Code, Organization, FrozenState) VALUES (@p5, @p6, 1), (@p7, @p8, 1), (@p9, @p10, 0)",
                    "t12a.kh", "t12a.off", "t12a.a2", "T12a01", "t12a.kh", "T12aA", "T12aO1", "T12aB", "T12aO2",
                    "T12aD", "T12aO1");
        }

        public void Dispose()
        {
            Lis("DELETE FROM xt_yymc_print WHERE dh LIKE @p0; DELETE FROM xt_user WHERE logid LIKE @p1; DELETE FROM FileRecieveInfoDetail WHERE Barcode = @p2",
                "T12a%", "t12a.%", "T12a");
            // The "T12a%" pattern also removes hospital T12aC, which
            // FrozenCustomerListIsCachedPerOrganization inserts.
            Center("DELETE FROM T_ReportCustomerUser WHERE CustomerCode LIKE @p0; DELETE FROM T_ReportUsers WHERE UserAccount LIKE @p1;"
                + "DELETE FROM braviliacrm.Hospital WHERE Code LIKE @p2", "T12a%", "t12a.%", "T12a%");
        }

        [Fact]
        public void CustomerLogsInChangesItsPasswordAndSeesItsCustomer()
        {
            Assert.Equal("T12a01", app.Requests.GetUserLoginID("t12a.kh", "p1"));
            Assert.True(app.Requests.ChangeUserPwd("t12a.kh", "p2"));

            Assert.Equal("一院", app.Requests.UserLogin("t12a.kh", "p2").Rows[0]["username"]);
            Assert.Equal("一院", app.Requests.GetKHUserInfo("t12a.kh").Rows[0]["mc"]);
            // For login source 1, the customer's permission row carries its own code.
            Assert.Equal("T12a01", app.Requests.GetDataPermission("t12a.kh", 1).Rows[0]["dh"]);
        }

        [Fact]
        public void WrongOrOldPasswordIsRefused()
        {
            // z1 is the centre user's password, so the customer login fails and gives null.
            Assert.Null(app.Requests.UserLogin("t12a.kh", "z1"));
            Assert.Equal("", app.Requests.GetUserLoginID("t12a.zx", "p1"));
            Assert.False(app.Requests.ChangeUserPwd("t12a.none", "x"));

            Assert.True(app.Requests.ChangeUserPwdByEncrypt("t12a.zx", "e1"));
            Assert.Equal("t12a.zx", app.Requests.UserLoginByEncrypt("t12a.zx", "e1").Rows[0]["logid"]);
            Assert.Null(app.Requests.UserLoginByEncrypt("t12a.zx", "z1"));
            // UpdateInitPrassword takes the password already encrypted and the customer code.
            // Login by encrypt then takes the plain "i1". For customers, logid comes back as the
            // code T12a01.
            Assert.Equal("1", app.Requests.UpdateInitPrassword(LisEncryptHelper.EncryptPassWord("i1"), "T12a01"));
            Assert.Equal("T12a01", app.Requests.UserLoginByEncrypt("t12a.kh", "i1").Rows[0]["logid"]);
            Assert.Equal("中心", app.Requests.UserLoginWithoutPassword("t12a.zx").Rows[0]["type"]);
        }

        [Fact]
        public void LoginErrorsAreCountedRestartedAndCleared()
        {
            Assert.Equal("xt_user", app.Requests.UserAllNetLogin("t12a.zx").Rows[0]["sourcetable"]);
            Assert.Equal("xt_yymc_print", app.Requests.UserAllNetLogin("t12a.kh").Rows[0]["sourcetable"]);
            // Read again at each call, so every assertion sees the current count.
            Func<object> errors = () => app.Requests.UserAllNetLogin("t12a.kh").Rows[0]["loginerrortimes"];

            app.Requests.UpdateLoginUserErrorInfo("t12a.kh", 2, "xt_yymc_print", false);
            // The second failure returns 1, and the count reads 2.
            Assert.Equal(1, app.Requests.UpdateLoginUserErrorInfo("t12a.kh", 2, "xt_yymc_print", false));
            Assert.Equal(2, Convert.ToInt32(errors()));
            // An empty source table returns 0 and leaves the count at 2.
            Assert.Equal(0, app.Requests.UpdateLoginUserErrorInfo("t12a.kh", 2, "", false));
            Assert.Equal(2, Convert.ToInt32(errors()));
            // With bErrorTimesTimeout set, the count restarts at 1 instead of going to 3.
            app.Requests.UpdateLoginUserErrorInfo("t12a.kh", 2, "xt_yymc_print", true);
            Assert.Equal(1, Convert.ToInt32(errors()));
            // A status of 0 clears the count.
            app.Requests.UpdateLoginUserErrorInfo("t12a.kh", 0, "xt_yymc_print", false);
            Assert.Equal(0, Convert.ToInt32(errors()));

            // Errors under T_ReportUsers are counted on the report account, apart from the
            // xt_yymc_print count.
            app.Requests.UpdateLoginUserErrorInfo("t12a.kh", 2, "T_ReportUsers", false);
            Assert.Equal(1, Convert.ToInt32(app.Requests.GetReportUser("t12a.kh", 1).Rows[0]["loginerrortimes"]));
        }

        [Fact]
        public void ReportAccountsCountOnlyWhenEnabledAndOfTheCentre()
        {
            // t12a.off exists, but it is disabled.
            Assert.Null(app.Requests.GetReportUser("t12a.off", 1));
            Assert.Equal(2, app.Requests.GetAccountUserType("t12a.kh"));
            Assert.Equal(1, app.Requests.GetAccountUserType("t12a.zx"));

            Assert.True(app.Requests.ChangeUserPwdByEncrypt_NewRight("t12a.kh", "n1"));
            Assert.Equal(LisEncryptHelper.EncryptPassWord("n1"), app.Requests.GetReportUser("t12a.kh", 1).Rows[0]["sourcepassword"]);
            // t12a.a2 has AccountType 2, so the change is refused.
            Assert.False(app.Requests.ChangeUserPwdByEncrypt_NewRight("t12a.a2", "n1"));
        }

        [Fact]
        public void FrozenCustomerListIsCachedPerOrganization()
        {
            // Only T12aA qualifies for O1, because T12aD is not frozen. The result is wrapped as
            // "|code|".
            Assert.Equal("|T12aA|", app.Requests.GetBraviliaFrozenKhCacheData(1, "T12aO1"));
            Center("INSERT INTO braviliacrm.Hospital (Code, Organization, FrozenState) VALUES (@p0, @p1, 1)", "T12aC", "T12aO1");

            // T12aC is frozen in O1 but not listed, because O1's list was already cached. O2 gets
            // its own entry.
            Assert.Equal("|T12aA|", app.Requests.GetBraviliaFrozenKhCacheData(1, "T12aO1"));
            Assert.Equal("|T12aB|", app.Requests.GetBraviliaFrozenKhCacheData(1, "T12aO2"));
        }

        [Fact]
        public void MixedSamplesAreSeenByTheCustomerWhoseChildSamplesTheyAre()
        {
            // T12a01, the code of t12a.kh, is a prefix of child barcode T12a01000001 under barcode
            // T12a.
            Assert.Equal(1, app.Requests.GetIsMixTest("t12a.kh", 1));
            Assert.Equal(0, app.Requests.GetIsMixTest("t12a.k2", 2));
            Assert.Equal(1, app.Requests.GetIsMixTest("t12a.none", 1));
        }
    }
}
