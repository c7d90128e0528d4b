/*
 * Minimal id-and-name pair for a classification, both starting as empty strings.
 */
namespace Guideline.Model.DTOs
{
    public class SimpleClassificationDTO
    {
        public string ID { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
    }
}
