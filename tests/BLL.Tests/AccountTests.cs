/*
 * Service tests for landlords, tenants and employees, run against the real services on a per-test
 * SQLite database. Each test writes through the base UnitOfWork and checks results through a fresh
 * one, so reads come from the database rather than from entities the writing context still tracks.
 * Together they cover CRUD, password hashing, the landlord block and delete checks, blocking and
 * login, and profile updates.
 */
using BLL.DTO.Employees;
using BLL.DTO.Landlords;
using BLL.DTO.Tenant;
using BLL.DTO.Users;
using BLL.Services;
using BLL.Services.Validation;
using Common.Enums;

namespace BLL.Tests
{
    public class AccountTests : DbTest
    {
        [Fact]
        public async Task Landlords_are_created_listed_updated_and_deleted()
        {
            var service = new LandlordService(Uow, Mapper);
            var first = await CreateLandlord("a@example.com");
            var second = await CreateLandlord("b@example.com");

            var stored = await Uow.LandlordRepository.GetByID(first);
            Assert.NotNull(stored.Salt);
            // The plain password passed at creation is not stored as is, and two landlords with
            // the same "pass-1" get different hashes, so each user has its own salt.
            Assert.NotEqual("pass-1", stored.PasswordHash);
            Assert.NotEqual(stored.PasswordHash, (await Uow.LandlordRepository.GetByID(second)).PasswordHash);
            // GetAll is expected to list the landlord created second ahead of the first one.
            Assert.Equal(new[] { second, first }, (await service.GetAll()).Select(x => x.Id));

            await service.Update(new LandlordUpdateDTO { Id = first, FirstName = "Olena", Email = "a@example.com", AccountNumber = "UA02" });
            // A fresh UnitOfWork makes this read hit the database; the role set at creation must
            // survive an update that does not send it.
            var updated = await new LandlordService(NewUnitOfWork(), Mapper).GetById(first);
            Assert.Equal(("Olena", "UA02", Role.Мanager), (updated.FirstName, updated.AccountNumber, updated.Role));

            await service.Delete(first);
            // After Delete, GetById yields null rather than throwing.
            Assert.Null(await new LandlordService(NewUnitOfWork(), Mapper).GetById(first));
        }

        [Fact]
        public async Task Landlord_is_deleted_only_without_flats_and_blocked_only_if_it_exists()
        {
            var validation = new LandlordValidationService(Uow);
            var id = await CreateLandlord("a@example.com");
            var tenant = await CreateTenant("t@example.com");
            // A landlord with no flats may be deleted; once CreateFlat links one, deletion is
            // refused.
            Assert.True(await validation.CanDeleteLandlord(id));

            await CreateFlat(id, 7);

            Assert.False(await validation.CanDeleteLandlord(id));
            Assert.True(await validation.CanBlockLandlord(id));
            // Blocking is refused for a tenant's id and deletion for an id 100 past the
            // landlord's, where no user exists.
            Assert.False(await validation.CanBlockLandlord(tenant));
            Assert.False(await validation.CanDeleteLandlord(id + 100));
        }

        [Fact]
        public async Task Tenants_are_created_listed_updated_and_deleted()
        {
            var service = new TenantService(Uow, Mapper);
            // PasswordHash takes the plain password here; the service turns it into a hash.
            await service.Create(new TenantCreateDTO { FirstName = "Ivan", Email = "t@example.com", PasswordHash = "pass-2" });
            var id = await IdOf("t@example.com");
            // The service sets Role to Tenant even though the DTO sent none.
            Assert.Equal(Role.Tenant, (await service.GetAll()).Single().Role);

            await service.Update(new TenantUpdateDTO { Id = id, FirstName = "Petro", Email = "t@example.com" });
            Assert.Equal("Petro", (await new TenantService(NewUnitOfWork(), Mapper).GetById(id)).FirstName);

            await service.Delete(id);
            Assert.Empty(await new TenantService(NewUnitOfWork(), Mapper).GetAll());
        }

        [Fact]
        public async Task Employees_are_created_listed_updated_and_deleted()
        {
            var service = new EmployeeService(Uow, Mapper);
            await service.Create(new EmployeeCreateDTO { FirstName = "Oksana", Email = "e@example.com", PasswordHash = "pass-3" });
            var id = await IdOf("e@example.com");
            Assert.Equal(Role.Employee, (await service.GetAll()).Single().Role);

            await service.Update(new EmployeeUpdateDTO { Id = id, FirstName = "Iryna", Email = "e@example.com" });
            Assert.Equal("Iryna", (await new EmployeeService(NewUnitOfWork(), Mapper).GetById(id)).FirstName);

            await service.Delete(id);
            Assert.Empty(await new EmployeeService(NewUnitOfWork(), Mapper).GetAll());
        }

        [Fact]
        public async Task Blocked_accounts_cannot_log_in_and_unblocking_restores_the_status()
        {
            var landlords = new LandlordService(Uow, Mapper);
            var tenants = new TenantService(Uow, Mapper);
            var employees = new EmployeeService(Uow, Mapper);
            var landlord = await CreateLandlord("a@example.com");
            var tenant = await CreateTenant("t@example.com");
            var employee = await CreateEmployee("e@example.com");
            var emails = new[] { "a@example.com", "t@example.com", "e@example.com" };

            // Block(id, false) sets each account to active, and all three then log in with
            // "pass-1".
            await landlords.Block(landlord, false);
            await tenants.Block(tenant, false);
            await employees.Block(employee, false);
            foreach (var email in emails)
            {
                Assert.NotNull(await new LoginService(NewUnitOfWork(), Mapper).Login(email, "pass-1"));
            }

            // A refresh token is stored for the landlord before blocking, so the later check shows
            // that blocking makes a stored token fail.
            await new LoginService(Uow, Mapper).UpdateRefreshToken(landlord, "token-1", TimeSpan.FromMinutes(30));
            await landlords.Block(landlord, true);
            await tenants.Block(tenant, true);
            await employees.Block(employee, true);

            var users = new UserService(NewUnitOfWork(), Mapper);
            var login = new LoginService(NewUnitOfWork(), Mapper);
            foreach (var email in emails)
            {
                Assert.Equal(UserStatus.Blocked, (await users.GetById(await IdOf(email))).Status);
                Assert.Null(await login.Login(email, "pass-1"));
            }
            // Both the landlord's stored token and a token that was never stored verify to null.
            Assert.Null(await login.VerifyRefreshToken("token-1"));
            Assert.Null(await login.VerifyRefreshToken("1"));

            // Block(id, false) turns a blocked account back to Active.
            await landlords.Block(landlord, false);
            Assert.Equal(UserStatus.Active, (await new LandlordService(NewUnitOfWork(), Mapper).GetById(landlord)).Status);
        }

        [Fact]
        public async Task User_profile_update_changes_names_email_and_password()
        {
            var id = await CreateLandlord("a@example.com");
            var users = new UserService(Uow, Mapper);
            Assert.Equal("Anna", (await users.GetById(id)).FirstName);

            // One update changes the names, the email and the plain password together.
            await users.Update(new UserUpdateDTO { Id = id, FirstName = "Olena", LastName = "Shevchenko", Email = "olena@example.com", Password = "new-pass" });

            var login = new LoginService(NewUnitOfWork(), Mapper);
            var user = await login.Login("olena@example.com", "new-pass");
            Assert.Equal(("Olena", "Shevchenko"), (user.FirstName, user.LastName));
            // The old password no longer works after the update, so the stored hash was replaced.
            Assert.Null(await login.Login("olena@example.com", "pass-1"));
        }
    }
}
