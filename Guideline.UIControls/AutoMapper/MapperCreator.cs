/*
 * Builds one shared AutoMapper IMapper that converts between the model types and the UI view
 * models, mostly in both directions. GetMapper creates it on first use and keeps it in a static
 * field. CreateMapper registers every map and validates the configuration before producing the
 * mapper, so an unmapped destination member fails while the mapper is built. Interface
 * destinations get concrete types through ConstructUsing or As. AfterMap hooks relink
 * back-references on the view-model side, and two nested converters map list view models element
 * by element through the same mapper.
 */
using AutoMapper;
using AutoMapper.Configuration;
using AutoMapper.EquivalencyExpression;
using Guideline.Model.Model;
using Guideline.UIControls.ViewModels;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Guideline.UIControls.AutoMapper
{
    public class MapperCreator
    {
        #region Instance
        /// <summary>
        /// Cached mapper, null until the first GetMapper call completes successfully.
        /// </summary>
        private static IMapper _mapper;
        #endregion

        #region Methods

        /// <summary>
        /// If CreateMapper throws, for example from failed validation, the field stays null and the
        /// next call tries to build again.
        /// </summary>
        public static IMapper GetMapper()
        {
            return _mapper ?? (_mapper = CreateMapper());
        }

        private static IMapper CreateMapper()
        {
            // Every map is registered inside this single configuration, so adding a view model or
            // model type means adding its map here before validation runs.
            var mapperConfiguration = new MapperConfiguration(cfg =>
            {
                // Add all needed collection mappers
                cfg.AddCollectionMappers();

                // First define the main types
                cfg.CreateMap<PropertyViewModel, IProperty>()
                    .Include<PropertyEnumViewModel, PropertyEnum>()
                    .Include<PropertySimpleViewModel, PropertySimple>()
                    .ReverseMap();

                // PreserveReferences tracks source objects already mapped in this operation, so
                // shared or cyclic references resolve to the same destination instance instead of
                // recursing again.
                cfg.CreateMap<PropertyEnumViewModel, PropertyEnum>()
                    .PreserveReferences()
                    .ReverseMap()
                    .PreserveReferences();

                // An interface cannot be instantiated, so As sends maps targeting IPropertyEnum to
                // the concrete PropertyEnum map registered above.
                cfg.CreateMap<PropertyEnumViewModel, IPropertyEnum>()
                    .As<PropertyEnum>();

                cfg.CreateMap<PropertySimpleViewModel, PropertySimple>()
                    .PreserveReferences()
                    .ReverseMap()
                    .PreserveReferences();

                cfg.CreateMap<PropertySimpleViewModel, IPropertySimple>()
                    .As<PropertySimple>();

                // ConstructUsing supplies the concrete object when the destination is only known
                // as an interface.
                cfg.CreateMap<PropertyEnumItemViewModel, IPropertyEnumItem>()
                    .ConstructUsing(c => new PropertyEnumItem())
                    .PreserveReferences()
                    .ReverseMap()
                    .PreserveReferences();

                // Each enum item value view model maps to and from a key/value string pair.
                cfg.CreateMap<PropertyEnumItemValueViewModel, KeyValuePair<string, string>>().ReverseMap();

                cfg.CreateMap<ClassificationPropertyViewModel, IClassificationProperty>()
                    .ConstructUsing(c => new ClassificationProperty())
                    .PreserveReferences()
                    .ReverseMap()
                    .PreserveReferences();

                // The view model exposes Classifications while the model exposes Children, so the
                // member is named explicitly; the AfterMap applies only to the reverse,
                // model-to-view-model direction.
                cfg.CreateMap<ClassificationViewModel, IClassification>()
                    // Explicitly map classifications relations for inheritance mapping
                    .ForMember(s => s.Children, m => m.MapFrom(x => x.Classifications))
                    .ConstructUsing(c => new Classification())
                    .ReverseMap()
                    .AfterMap((src, dest) =>
                    {
                        // The reverse map rebuilds these property view models, so each one's
                        // ParentClassification is pointed back at the new classification view
                        // model; this relies on ClassificationProperties being set.
                        foreach (var cp in dest.ClassificationProperties)
                            cp.ParentClassification = dest;
                    });

                // Explicitly map classification relations for inheritance mapping
                cfg.CreateMap<ClassificationRelationViewModel, IClassificationRelation>()
                    .ConstructUsing(c => new ClassificationRelation())
                    .ReverseMap();

                // Include makes a map through the base pair dispatch to the derived pair matching
                // the runtime type, e.g. a PropertyEnumAssignmentViewModel becomes a
                // PropertyEnumAssignment.
                cfg.CreateMap<PropertyAssignmentViewModel, IPropertyAssignment>()
                    .Include<PropertySimpleAssignmentViewModel, PropertySimpleAssignment>()
                    .Include<PropertyEnumAssignmentViewModel, PropertyEnumAssignment>()
                    .ReverseMap();

                // IncludeMembers copies the members of Range onto the assignment itself, and the
                // reverse map fills Range back from those members.
                cfg.CreateMap<PropertySimpleAssignmentViewModel, PropertySimpleAssignment>()
                    .IncludeMembers(s => s.Range)
                    .ReverseMap();

                // Property is ignored so this included range map neither sets it nor fails
                // validation for it.
                cfg.CreateMap<PropertyRangeViewModel, PropertySimpleAssignment>()
                    .ForMember(s => s.Property, m => m.Ignore())
                    .ReverseMap();

                cfg.CreateMap<PropertyEnumAssignmentViewModel, PropertyEnumAssignment>()
                    .ReverseMap();

                // Only view model to model is declared here; the reverse direction needs different
                // ignores and fix-ups, so it has its own map below.
                cfg.CreateMap<DomainViewModel, IDomain>()
                    .ConstructUsing(c => new Domain())
                    .PreserveReferences()
                    // Explicitly map classifications for inheritance mapping
                    .ForMember(s => s.Classifications, m => m.MapFrom(x => x.ClassificationsListViewModel.Classifications))
                    .ForMember(s => s.PropertySets,
                        opt => opt.MapFrom(src => src.PropertySetsListViewModel));

                // Both list view models are ignored during member mapping and rebuilt in AfterMap
                // from the already mapped Properties and Classifications.
                cfg.CreateMap<IDomain, DomainViewModel>()
                    .PreserveReferences()
                    // Create inheritance classification list
                    .ForMember(d => d.PropertiesListViewModel, p => p.Ignore())
                    .ForMember(d => d.ClassificationsListViewModel, p => p.Ignore())
                    .ForMember(s => s.PropertySetsListViewModel, opt => opt.MapFrom(src => src.PropertySets))
                    .AfterMap((src, dest) =>
                    {
                        // Wraps the freshly mapped Properties collection in a new list view model.
                        dest.PropertiesListViewModel = new PropertiesListViewModel(dest.Properties);
                    })
                    // Create inheritance classification list

                    .AfterMap((src, dest) =>
                    {
                        // The classifications list view model also receives the domain view model
                        // itself.
                        dest.ClassificationsListViewModel = new ClassificationsListViewModel(dest.Classifications, dest);
                    })
                    .AfterMap((src, dest) =>
                    {
                        // Mapped classification view models do not carry their domain, so each is
                        // linked back here.
                        foreach (var c in dest.Classifications)
                            c.Domain = dest;
                    });

                // ComplexData is not mapped; Mappings are read from the nested mapping list view
                // model.
                cfg.CreateMap<GuidelineViewModel, Model.Model.Guideline>()
                    .ForMember(g => g.ComplexData, t => t.Ignore())
                    .ForMember(d => d.Mappings,
                        opt => opt.MapFrom(s => s.MappingListViewModel.MappingViewModels))
                    .PreserveReferences()
                    .ReverseMap()
                    .AfterMap((src, dest) =>
                    {
                        // The mapping view models are built without a domain (their
                        // DomainViewModel members are ignored), so after reverse mapping each
                        // mapping and its children receive the guideline's domain view model.
                        foreach (var classificationMapping in dest.MappingListViewModel.MappingViewModels)
                        {
                            classificationMapping.DomainViewModel = dest.Domain;
                            classificationMapping.ClassificationMappingViewModel.DomainViewModel = dest.Domain;
                            classificationMapping.ParameterMappingListViewModel.DomainViewModel = dest.Domain;

                            foreach (var parameterMapping in classificationMapping.ParameterMappingListViewModel
                                .ParameterMappingViewModels)
                            {
                                // Each parameter mapping is linked to its parent's classification
                                // mapping view model, which its own map ignores.
                                parameterMapping.ClassificationMappingViewModel =
                                    classificationMapping.ClassificationMappingViewModel;
                            }
                        }

                        // The list itself also needs the domain, set after all entries are
                        // relinked.
                        dest.MappingListViewModel.Domain = dest.Domain;
                    })
                    .PreserveReferences();

                // ConstructUsing is declared after ReverseMap, so it applies to building a
                // PropertySet from the view model.
                cfg.CreateMap<IPropertySet, PropertySetViewModel>()
                    .PreserveReferences()
                    .ReverseMap()
                    .ConstructUsing(c => new PropertySet())
                    .PreserveReferences();

                // The list view model is not itself a collection, so a custom converter produces
                // the model list.
                cfg.CreateMap<PropertySetsListViewModel, ICollection<IPropertySet>>()
                    .ConvertUsing<PropertySetsListViewModelConverter>();
                // ForPath writes the source collection into PropertySets; the filter and
                // collection view are UI-only and left unmapped.
                cfg.CreateMap<ICollection<IPropertySet>, PropertySetsListViewModel>()
                    .ForPath(d => d.PropertySets, opt => opt.MapFrom(s => s))
                    .ForMember(d => d.Filter, opt => opt.Ignore())
                    .ForMember(d => d.PropertySetsCollectionView, opt => opt.Ignore());

                // MappingName and DomainViewModel are not filled from the model; DomainViewModel
                // is set later by the guideline AfterMap.
                cfg.CreateMap<IMapping, MappingViewModel>()
                    .PreserveReferences()
                    .ForMember(d => d.MappingName, p => p.Ignore())
                    .ForMember(d => d.DomainViewModel, p => p.Ignore())
                    .ForMember(d => d.ClassificationMappingViewModel,
                        opt => opt.MapFrom(src => src.ClassificationMap))
                    .ForMember(d => d.ParameterMappingListViewModel,
                        opt => opt.MapFrom(src => src.ParameterMappings))
                    .ReverseMap()
                    .PreserveReferences()
                    .ConstructUsing(c => new Mapping())
                    .ForMember(d => d.ParameterMappings, opt => opt.MapFrom(src => src.ParameterMappingListViewModel));

                cfg.CreateMap<IClassificationMapping, ClassificationMappingViewModel>()
                    .ForMember(d => d.DomainViewModel, p => p.Ignore())
                    .PreserveReferences()
                    .ReverseMap()
                    .ConstructUsing(c => new ClassificationMapping())
                    .PreserveReferences();

                // The source collection becomes the ParameterMappingViewModels list; both link
                // members are filled by the guideline AfterMap.
                cfg.CreateMap<ICollection<IParameterMapping>, ParameterMappingListViewModel>()
                    .ForPath(d => d.ParameterMappingViewModels, opt => opt.MapFrom(s => s))
                    .ForMember(d => d.DomainViewModel, p => p.Ignore())
                    .ForMember(d => d.ClassificationMappingViewModel, p => p.Ignore());

                // Same converter pattern as for property sets.
                cfg.CreateMap<ParameterMappingListViewModel, ICollection<IParameterMapping>>()
                    .ConvertUsing<ParameterMappingListViewModelConverter>();

                // ClassificationMappingViewModel is ignored here and relinked by the guideline
                // AfterMap.
                cfg.CreateMap<IParameterMapping, ParameterMappingViewModel>()
                    .PreserveReferences()
                    .ForMember(d => d.ClassificationMappingViewModel, p => p.Ignore())
                    .ReverseMap()
                    .PreserveReferences()
                    .ConstructUsing(c => new ParameterMapping());
            });
            // Throws if any destination member is neither mapped nor ignored, so a missing Ignore
            // surfaces on the first GetMapper call.
            mapperConfiguration.AssertConfigurationIsValid();

            return mapperConfiguration.CreateMapper();
        }
        #endregion
        #region Nested type: ParameterMappingListViewModelConverter

        /// <summary>
        /// Maps each parameter mapping view model through the mapper in the resolution context.
        /// </summary>
        private class ParameterMappingListViewModelConverter :
            ITypeConverter<ParameterMappingListViewModel, ICollection<IParameterMapping>>
        {
            /// <summary>
            /// Builds a new list rather than filling the destination argument; an empty source
            /// gives an empty list.
            /// </summary>
            public ICollection<IParameterMapping> Convert(ParameterMappingListViewModel source,
                ICollection<IParameterMapping> destination, ResolutionContext context)
            {
                return source.ParameterMappingViewModels
                    .Select(e => context.Mapper.Map<IParameterMapping>(e)).ToList();
            }
        }
        #endregion
        #region Nested type: PropertySetsListViewModelConverter

        /// <summary>
        /// Same element-by-element conversion for property sets.
        /// </summary>
        private class PropertySetsListViewModelConverter : ITypeConverter<PropertySetsListViewModel,
            ICollection<IPropertySet>>
        {
            public ICollection<IPropertySet> Convert(PropertySetsListViewModel source,
                ICollection<IPropertySet> destination, ResolutionContext context)
            {
                // The result is a new List holding one mapped IPropertySet per view model, in
                // source order.
                return source.PropertySets.Select(e => context.Mapper.Map<IPropertySet>(e)).ToList();
            }
        }
        #endregion
    }
}
