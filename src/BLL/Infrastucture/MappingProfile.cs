/*
 * Registers the AutoMapper maps between DAL entities and BLL DTOs. Members are matched by name, so
 * nested DTOs such as InvoiceDTO.Flat are filled through the maps defined here. Most read shapes
 * get two-way maps; create and update inputs map only toward the entity, with nulls allowed.
 */
using AutoMapper;
using BLL.DTO.Agreements;
using BLL.DTO.Documents;
using BLL.DTO.Employees;
using BLL.DTO.Equipment;
using BLL.DTO.ExportFiles;
using BLL.DTO.Expenses;
using BLL.DTO.Flats;
using BLL.DTO.Inspection;
using BLL.DTO.Invoices;
using BLL.DTO.Landlords;
using BLL.DTO.Meter;
using BLL.DTO.RentalContract;
using BLL.DTO.Tenant;
using BLL.DTO.Transactions;
using BLL.DTO.Users;
using DAL.Entities;

namespace BLL.Infrastucture
{
    public class MappingProfile : Profile
    {
        public MappingProfile()
        {
            // ReverseMap adds the DTO-to-entity direction with the same name matching, so one call
            // serves both reading and writing back.
            CreateMap<Document, DocumentDTO>().ReverseMap();
            // AllowNull keeps a null source member null on the destination instead of a default
            // such as an empty collection; mapping onto an existing entity copies null input
            // fields as null.
            CreateMap<DocumentCreateDTO, Document>().ForAllMembers(s => s.AllowNull());
            // User has only the entity-to-DTO direction, so a UserDTO cannot be mapped back;
            // updates go through UserUpdateDTO.
            CreateMap<User, UserDTO>().ForAllMembers(s => s.AllowNull());
            CreateMap<UserUpdateDTO, User>().ForAllMembers(s => s.AllowNull());
            CreateMap<Employee, EmployeeDTO>().ReverseMap();
            CreateMap<EmployeeCreateDTO, Employee>().ForAllMembers(s => s.AllowNull());
            CreateMap<EmployeeUpdateDTO, Employee>().ForAllMembers(s => s.AllowNull());
            CreateMap<Landlord, LandlordDTO>().ReverseMap();
            CreateMap<LandlordCreateDTO, Landlord>().ForAllMembers(s => s.AllowNull());
            CreateMap<LandlordUpdateDTO, Landlord>().ForAllMembers(s => s.AllowNull());
            CreateMap<Tenant, TenantDTO>().ReverseMap();
            CreateMap<TenantCreateDTO, Tenant>().ForAllMembers(s => s.AllowNull());
            CreateMap<TenantUpdateDTO, Tenant>().ForAllMembers(s => s.AllowNull());
            CreateMap<Flat, FlatDTO>().ReverseMap();
            CreateMap<FlatCreateDTO, Flat>().ForAllMembers(s => s.AllowNull());
            CreateMap<FlatUpdateDTO, Flat>().ForAllMembers(s => s.AllowNull());
            CreateMap<Agreement, AgreementDTO>().ReverseMap();
            CreateMap<AgreementCreateDTO, Agreement>().ForAllMembers(s => s.AllowNull());
            CreateMap<AgreementUpdateDTO, Agreement>().ForAllMembers(s => s.AllowNull());
            CreateMap<Equipment, EquipmentDTO>().ReverseMap();
            CreateMap<EquipmentCreateDTO, Equipment>().ForAllMembers(s => s.AllowNull());
            CreateMap<EquipmentUpdateDTO, Equipment>().ForAllMembers(s => s.AllowNull());
            // Inspection has create and read maps but no update map.
            CreateMap<Inspection, InspectionDTO>().ReverseMap();
            CreateMap<InspectionCreateDTO, Inspection>().ForAllMembers(s => s.AllowNull());
            // MeterDTO carries no flat member, so the reverse direction sets nothing flat-related
            // on Meter.
            CreateMap<Meter, MeterDTO>().ReverseMap();
            CreateMap<MeterCreateDTO, Meter>().ForAllMembers(s => s.AllowNull());
            CreateMap<MeterUpdateDTO, Meter>().ForAllMembers(s => s.AllowNull());
            CreateMap<RentalContract, RentalContractDTO>().ReverseMap();
            CreateMap<RentalContractCreateDTO, RentalContract>().ForAllMembers(s => s.AllowNull());
            CreateMap<RentalContractUpdateDTO, RentalContract>().ForAllMembers(s => s.AllowNull());
            CreateMap<Invoice, InvoiceDTO>().ReverseMap();
            CreateMap<InvoiceCreateDTO, Invoice>().ForAllMembers(s => s.AllowNull());
            CreateMap<InvoiceUpdateDTO, Invoice>().ForAllMembers(s => s.AllowNull());
            CreateMap<Expenses, ExpensesDTO>().ReverseMap();
            CreateMap<ExpensesCreateDTO, Expenses>().ForAllMembers(s => s.AllowNull());
            CreateMap<ExpensesUpdateDTO, Expenses>().ForAllMembers(s => s.AllowNull());
            CreateMap<ExportFiles, ExportFilesDTO>().ReverseMap();
            // ExportFiles has two read shapes, each with its own two-way map, so callers choose
            // the DTO type when mapping.
            CreateMap<ExportFiles, ExportFilesFullDTO>().ReverseMap();
            CreateMap<ExportFilesCreateDTO, ExportFiles>().ForAllMembers(s => s.AllowNull());
            CreateMap<Transaction, TransactionDTO>().ReverseMap();
            CreateMap<TransactionCreateDTO, Transaction>().ForAllMembers(s => s.AllowNull());
            // TransactionUpdateDTO also carries SourceFile and UpdateTime; each is copied only if
            // Transaction has a member of that name.
            CreateMap<TransactionUpdateDTO, Transaction>().ForAllMembers(s => s.AllowNull());
        }
    }

}
