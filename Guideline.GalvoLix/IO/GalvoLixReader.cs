namespace Guideline.GalvoLix.IO
{
    using System;
    using System.IO;
    using Guideline.Tools.XMLTools;

    public class GalvoLixReader
    {
        /// <summary>
        /// Returns null when the file does not exist. Load errors are rethrown as
        /// FileLoadException with the cause kept as the inner exception.
        /// </summary>
        public Container LoadFromXML(string filename)
        {
            Container x = null;

            try
            {
                if (File.Exists(filename))
                    x = ObjectXMLSerializer<Container>.Load(filename);
            }
            catch (Exception e)
            {
                throw new FileLoadException("Error loading GALVOLIX file.", e);
            }
            return x;
        }
    }
}
