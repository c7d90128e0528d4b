/*
 * Flat transfer shapes for a property set and its classification properties; each property repeats
 * its set's name and id, and all strings and the list start non-null.
 */
using Guideline.Model.Enums;
using System.Collections.Generic;

namespace Guideline.Model.DTOs
{
    public class PropertySetDTO
    {
        public string Id { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public List<ClassificationPropertyDTO> ClassificationsProperties { get; set; } = new List<ClassificationPropertyDTO>();
    }

    public class ClassificationPropertyDTO
    {
        public StorageType StorageType { get; set; }
        public string Name { get; set; } = string.Empty;
        public string PropertySetName { get; set; } = string.Empty;
        public string PropertySetId { get; set; } = string.Empty;
    }
}
