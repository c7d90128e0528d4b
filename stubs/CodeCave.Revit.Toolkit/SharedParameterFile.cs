// Stand-in for the CodeCave.Revit.Toolkit package (not served by the registry): only what
// Guideline.Importer.Utils calls. It writes Revit's tab-separated shared-parameter text format.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace CodeCave.Revit.Toolkit.Parameters.Shared
{
    public class SharedParameterFile
    {
        /// <param name="groups">Group name to group id.</param>
        public SharedParameterFile(Dictionary<string, int> groups)
        {
            Groups = groups.Select(g => new Group(g.Value, g.Key)).ToList();
        }

        public IReadOnlyList<Group> Groups { get; }

        public ParameterCollection Parameters { get; } = new ParameterCollection();

        /// <summary>
        /// Writes the file; an existing file is left as it is unless overwrite is true.
        /// </summary>
        public void Save(string path, bool overwrite)
        {
            if (File.Exists(path) && !overwrite)
            {
                return;
            }

            var text = new StringBuilder();
            text.AppendLine("# This is a Revit shared parameter file.");
            text.AppendLine("# Do not edit manually.");
            text.AppendLine("*META\tVERSION\tMINVERSION");
            text.AppendLine("META\t2\t1");
            text.AppendLine("*GROUP\tID\tNAME");
            foreach (var group in Groups)
            {
                text.AppendLine($"GROUP\t{group.Id}\t{group.Name}");
            }

            text.AppendLine("*PARAM\tGUID\tNAME\tDATATYPE\tDATACATEGORY\tGROUP\tVISIBLE\tDESCRIPTION\tUSERMODIFIABLE");
            foreach (var parameter in Parameters)
            {
                text.AppendLine($"PARAM\t{parameter.Guid}\t{parameter.Name}\t{parameter.Type.ToString().ToUpperInvariant()}\t\t{parameter.Group.Id}\t1\t\t1");
            }

            File.WriteAllText(path, text.ToString());
        }

        public class Group
        {
            public Group(int id, string name)
            {
                Id = id;
                Name = name;
            }

            public int Id { get; }

            public string Name { get; }
        }

        public class Parameter
        {
            public Guid Guid { get; set; }

            public string Name { get; set; }

            public Group Group { get; set; }

            public ParameterType Type { get; set; }
        }

        public class ParameterCollection : IEnumerable<Parameter>
        {
            private readonly List<Parameter> parameters = new List<Parameter>();

            /// <summary>
            /// Throws for a GUID that is already in the file.
            /// </summary>
            public void Add(Guid guid, string name, Group group, ParameterType type)
            {
                if (parameters.Any(p => p.Guid == guid))
                {
                    throw new ArgumentException($"A parameter with GUID {guid} is already in the file.");
                }

                parameters.Add(new Parameter { Guid = guid, Name = name, Group = group, Type = type });
            }

            public IEnumerator<Parameter> GetEnumerator() => parameters.GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }
}
