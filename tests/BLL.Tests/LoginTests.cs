using BLL.DTO.Landlords;
using BLL.Services;
using Common.Enums;

namespace BLL.Tests
{
    public class LoginTests : DbTest
    {
        [Fact]
        public async Task Landlord_logs_in_with_its_password_only()
        {
            await new LandlordService(Uow, Mapper).Create(new LandlordCreateDTO { Email = "anna@example.com", PasswordHash = "secret-1" });
            var login = new LoginService(NewUnitOfWork(), Mapper);

            var user = await login.Login("anna@example.com", "secret-1");

            Assert.Equal("anna@example.com", user.Email);
            Assert.Equal(Role.Мanager, user.Role);
            Assert.Null(await login.Login("anna@example.com", "wrong"));
        }
    }
}
