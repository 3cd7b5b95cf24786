/*
 * Runs the library end to end. It registers a landlord, finds that landlord again by email and
 * adds a flat for it. It then raises an unpaid rent expense on the flat, logs in with the same
 * credentials and prints the results. Each step reads ids from the step before, so the calls must
 * run in this order.
 */
using AutoMapper;
using BLL.DTO.Expenses;
using BLL.DTO.Flats;
using BLL.DTO.Landlords;
using BLL.Infrastucture;
using BLL.Services;
using Common.Enums;
using DAL;

// Joins the library as a caller would: the DAL context on the SQLite file given as the argument,
// its UnitOfWork, the mapper from MappingProfile, and the services over both.
string path = args.Length > 0 ? args[0] : "rental.db";
// The using declaration disposes the unit of work when the program ends, and that disposes the
// context with it.
using var uow = new UnitOfWork(new RentalContext($"Data Source={path}"));
IMapper mapper = new MapperConfiguration(c => c.AddProfile<MappingProfile>()).CreateMapper();

var landlords = new LandlordService(uow, mapper);
var flats = new FlatService(uow, mapper);
var expenses = new ExpensesService(uow, mapper);
var login = new LoginService(uow, mapper);

await landlords.Create(new LandlordCreateDTO { FirstName = "Anna", LastName = "Koval", Email = "anna@example.com", PasswordHash = "secret", AccountNumber = "UA21322313" });
// Create returns no id, so the new landlord is found again by email; First throws if nothing
// matches.
var landlord = (await landlords.GetAll()).First(x => x.Email == "anna@example.com");

await flats.Create(new FlatCreateDTO { InternalId = 101, Address = "Khreshchatyk 1, flat 101", LandlordId = landlord.Id });
// Last takes the final flat in the returned list and throws if the list is empty.
var flat = (await flats.GetAllByLandlordId(landlord.Id)).Last();
var expense = await expenses.Create(new ExpensesCreateDTO(ExpensesType.Rent, ExpensesStatus.NotPaid, DateTime.UtcNow, 500, landlord.AccountNumber!, flat.Id));

var user = await login.Login("anna@example.com", "secret");
Console.WriteLine($"Logged in: {user.FirstName} {user.LastName} <{user.Email}>, role {user.Role}, id {user.Id}");
Console.WriteLine($"Flat {flat.InternalId} ({flat.Address}): expense {expense.expensesId}, unpaid in all {expense.Value}");
