/*
 * Exercises LoginService against a database built by the DbTest helpers: login by email and
 * password, role lookup for landlords and tenants, password reset and refresh-token storage. Each
 * test writes through one unit of work, then checks results through a service on a fresh one from
 * NewUnitOfWork.
 */
using BLL.Services;
using Common.Enums;

namespace BLL.Tests
{
    public class LoginTests : DbTest
    {
        [Fact]
        public async Task Landlord_logs_in_with_its_password_only()
        {
            await CreateLandlord("anna@example.com", "secret-1");
            var login = new LoginService(NewUnitOfWork(), Mapper);

            var user = await login.Login("anna@example.com", "secret-1");

            Assert.Equal("anna@example.com", user.Email);
            Assert.Equal(Role.Мanager, user.Role);
            // A wrong password and an unknown email both come back as null, so callers must
            // null-check the result.
            Assert.Null(await login.Login("anna@example.com", "wrong"));
            Assert.Null(await login.Login("nobody@example.com", "secret-1"));
        }

        [Fact]
        public async Task Tenant_logs_in_through_the_same_user_table()
        {
            // A landlord exists alongside the tenant, so the lookup has to pick the right row out
            // of more than one user.
            await CreateLandlord("anna@example.com", "secret-1");
            await CreateTenant("ivan@example.com");

            // The test relies on CreateTenant giving this tenant the password pass-1.
            var user = await new LoginService(NewUnitOfWork(), Mapper).Login("ivan@example.com", "pass-1");

            Assert.Equal(Role.Tenant, user.Role);
        }

        [Fact]
        public async Task Reset_password_gives_a_new_password_that_replaces_the_old_one()
        {
            await CreateLandlord("anna@example.com", "secret-1");

            // ResetPassword returns the new plain password, which is the only way the test learns
            // it.
            var newPassword = await new LoginService(Uow, Mapper).ResetPassword("anna@example.com");

            var login = new LoginService(NewUnitOfWork(), Mapper);
            Assert.NotNull(await login.Login("anna@example.com", newPassword));
            Assert.Null(await login.Login("anna@example.com", "secret-1"));
        }

        [Fact]
        public async Task Refresh_token_is_stored_with_its_expiry_and_finds_its_user()
        {
            var id = await CreateLandlord("anna@example.com", "secret-1");

            await new LoginService(Uow, Mapper).UpdateRefreshToken(id, "token-1", TimeSpan.FromMinutes(30));

            var stored = await NewUnitOfWork().UserRepository.GetById(id);
            Assert.Equal("token-1", stored.RefreshToken);
            // Expiry is checked against UTC now with a minute of slack either side of the
            // requested 30 minutes, i.e. 29 to 31 minutes ahead.
            Assert.InRange(stored.ExpiresAt!.Value, DateTime.UtcNow.AddMinutes(29), DateTime.UtcNow.AddMinutes(31));
            var login = new LoginService(NewUnitOfWork(), Mapper);
            Assert.Equal(id, (await login.VerifyRefreshToken("token-1"))!.Id);
            Assert.Null(await login.VerifyRefreshToken("token-2"));
            Assert.Null(await login.VerifyRefreshToken(""));
        }
    }
}
