/*
 * Declares the AutoMapper maps between domain models and the command and result types; each map is
 * made two-way with ReverseMap, so the application classes can map commands to models and models
 * to results.
 */
using AutoMapper;
using Draberix.ProductQuotation.Application.Dtos.Commands;
using Draberix.ProductQuotation.Application.Dtos.Results;
using Draberix.ProductQuotation.Domain.Models;

namespace Draberix.ProductQuotation.Application.Mapper
{
    public class MappingProfile : Profile
    {
        public MappingProfile()
        {
            // Each entity gets maps for its create command, update command and create result;
            // AutoMapper pairs members by name.
            CreateMap<Group, GroupCreateCommand>().ReverseMap();
            CreateMap<Group, GroupUpdateCommand>().ReverseMap();
            CreateMap<Group, GroupCreateResult>().ReverseMap();

            CreateMap<PaymentTerm, PaymentTermCreateCommand>().ReverseMap();
            CreateMap<PaymentTerm, PaymentTermUpdateCommand>().ReverseMap();
            CreateMap<PaymentTerm, PaymentTermCreateResult>().ReverseMap();

            CreateMap<Supplier, SupplierCreateCommand>().ReverseMap();
            CreateMap<Supplier, SupplierUpdateCommand>().ReverseMap();
            CreateMap<Supplier, SupplierCreateResult>().ReverseMap();

            CreateMap<Product, ProductCreateCommand>().ReverseMap();
            CreateMap<Product, ProductUpdateCommand>().ReverseMap();
            CreateMap<Product, ProductCreateResult>().ReverseMap();

            // Quotation also maps to QuotationListResult for List; nested Items rely on the
            // QuotationItem maps below.
            CreateMap<Quotation, QuotationCreateCommand>().ReverseMap();
            CreateMap<Quotation, QuotationUpdateCommand>().ReverseMap();
            CreateMap<Quotation, QuotationCreateResult>().ReverseMap();
            CreateMap<Quotation, QuotationListResult>().ReverseMap();

            CreateMap<QuotationItem, QuotationItemCreateCommand>().ReverseMap();
            CreateMap<QuotationItem, QuotationItemUpdateCommand>().ReverseMap();
            CreateMap<Product, ProductQuotationItemUpdateCommand>().ReverseMap();
            // ProductIntegrationId is flattened from the item's Product.IntegrationId; AutoMapper
            // gives null instead of throwing when Product is null.
            CreateMap<QuotationItem, QuotationItemCreateResult>()
                .ForMember( dest => dest.ProductIntegrationId, opt => opt.MapFrom( src => src.Product.IntegrationId ) )
                .ReverseMap();
            // Offer results nest SupplierResult and ProductResult, which need the two maps after
            // this one.
            CreateMap<QuotationOffer, QuotationOfferListResult>().ReverseMap();
            CreateMap<Supplier, SupplierResult>().ReverseMap();
            CreateMap<Product, ProductResult>().ReverseMap();
        }
    }
}
