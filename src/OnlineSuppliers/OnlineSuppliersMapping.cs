using AutoMapper;
using OnlineSuppliers.API.Model;
using OnlineSuppliers.Structures.Models;

namespace OnlineSuppliers
{
    /// <summary>
    /// Mapowania między typami bazy (API.Model) i typami okien (Structures.Models).
    /// </summary>
    public static class OnlineSuppliersMapping
    {
        public static void Initialize()
        {
            Mapper.Initialize(cfg =>
            {
                cfg.CreateMap<OnlineSupplierDTO, OnlineSupplierViewModel>().ReverseMap();
                cfg.CreateMap<OnlineSupplierInterfaceDTO, OnlineSupplierInterfaceViewModel>();
                cfg.CreateMap<OnlinePriorityViewModel, OnlinePriorityDTO>();
                cfg.CreateMap<SimplePBRArticleDTO, SimplePBRArticleViewModel>();
            });
        }
    }
}
