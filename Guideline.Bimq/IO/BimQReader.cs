/*
 * Loads a BIMQ property-definition file into a PropertyDefinitionGroups tree through an XML
 * serializer helper. The path is normalized first, so a file URI works as well as a plain path.
 */
namespace Guideline.Bimq.IO
{
    using System;
    using System.IO;
    using Guideline.Tools.XMLTools;

    public class BimQReader
    {
        public PropertyDefinitionGroups LoadFromXML(string sFilename)
        {
            PropertyDefinitionGroups x = null;

            try
            {
                // A missing file gives null rather than an exception; any failure in normalizing
                // or deserializing surfaces as FileLoadException with the cause inside.
                if (File.Exists(CheckPath(sFilename)))
                    x = ObjectXMLSerializer<PropertyDefinitionGroups>.Load(CheckPath(sFilename));
            }
            catch (Exception e)
            {
                throw new FileLoadException("Error loading BIMQ file.", e);
            }
            return x;
        }

        private string CheckPath(string thePath)
        {
            // A file path, relative or rooted, is used as it is; only a URI such as file:///...
            // is turned into its local path.
            var sPath = thePath;

            try
            {
                System.Uri UriPath;
                if (!Path.IsPathRooted(thePath) && Uri.TryCreate(thePath, UriKind.Absolute, out UriPath))
                {
                    sPath = new Uri(UriPath.ToString()).LocalPath;
                }
            }
            catch (Exception e)
            {
                throw new FileLoadException("Error loading BIMQ file.", e);
            }

            return sPath;
        }
    }
}
