/*
 * Reads and writes guidelines as JSON with Newtonsoft, embedding type names and reference ids so
 * that interface-typed members and shared objects survive a round trip. Before deserializing,
 * every $type value in the text is resolved and must be a model-assembly type, a primitive, a
 * string, an array of these or a System.Collections.Generic generic over these, or a
 * JsonSerializationException is thrown. The synchronous read then fills each complex data item's
 * tree from the CSV file at its Path, where leading semicolons give a line's depth; the async read
 * skips that step.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

using System.IO;
using System.Text;
using System.Threading.Tasks;

using Guideline.Model.Model;
using System;
using System.Linq;
using System.Collections.Generic;

namespace GuidelineModelIO
{
    public class GuidelineReaderWriter
    {
        /// <summary>
        /// Shared binder used only to turn $type strings into Type objects for the check; the
        /// settings built below do not use it.
        /// </summary>
        private static readonly DefaultSerializationBinder typeBinder = new DefaultSerializationBinder();

        /// <summary>
        /// Fresh settings per call. Auto writes $type only where the runtime type differs from the
        /// declared one, and All adds $id/$ref so an object referenced from several places is
        /// written once and restored as one instance.
        /// </summary>
        public static JsonSerializerSettings GetSettings()
        {
            return new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto,
                PreserveReferencesHandling = PreserveReferencesHandling.All
            };
        }

        /// <summary>
        /// Reads the file as UTF-8, deserializes it, then sets each item's Root from the CSV at the
        /// item's Path; a missing file leaves Root null. Root is excluded from the JSON, so this is
        /// its only source on load.
        /// </summary>
        public IGuideline GuidelineRead(string filename)
        {
            Guideline.Model.Model.Guideline guideline = GetGuidelineFromString(File.ReadAllText(filename, System.Text.Encoding.UTF8));

            foreach (var item in guideline.ComplexData.Items)
            {
                item.Root = LoadTreeFromCSV(item.Path);
            }

            return guideline;
        }

        /// <summary>
        /// Builds the tree under a level-0 node named "root"; returns null only when the file does
        /// not exist.
        /// </summary>
        private IComplexDataTreeNode LoadTreeFromCSV(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }

            int parentLevel = 0;
            var complexDataItemsFromCSV = File.ReadAllLines(path).ToList();
            IComplexDataTreeNode root = new ComplexDataTreeNode("root", parentLevel, null);

            // The first line is dropped as a header. An empty file gives a root without children.
            if (complexDataItemsFromCSV.Count > 0)
                complexDataItemsFromCSV.RemoveAt(0);

            AddChildren(root, complexDataItemsFromCSV, parentLevel);

            return root;
        }

        /// <summary>
        /// Counts leading semicolons: ";;Wall" gives 2, and a line with none gives 0.
        /// </summary>
        private int GetLevel(string line)
        {
            string currLine = line;
            int level = 0;
            while (currLine.StartsWith(";"))
            {
                level++;
                currLine = currLine.Substring(1);
            }

            return level;
        }

        /// <summary>
        /// Consumes lines from the front of the shared list. A line one or more levels deeper
        /// becomes a child and recursion takes its descendants. A line at or above parentLevel ends
        /// this call so the caller can place it.
        /// </summary>
        private void AddChildren(IComplexDataTreeNode node, List<string> lines, int parentLevel)
        {
            while (lines.Count > 0)
            {
                string curr = lines[0];
                int nodeLevel = GetLevel(curr);

                // Example: lines ";A", ";;B", ";C" under root (level 0): A (1) goes under root,
                // recursion puts B (2) under A, then C (1) is not deeper than A, so A's call
                // returns and root's loop adds C beside A. A line with no semicolon has level 0,
                // so it stops the top call and it and every later line stay unread.
                if (nodeLevel > parentLevel)
                {
                    IComplexDataTreeNode newNode = new ComplexDataTreeNode(GetName(curr), nodeLevel, node);
                    node.Children.Add(newNode);                    
                    // Removing the line before recursing makes the child call see the next line
                    // first; the list shrinks on each add, so the loops end.
                    lines.RemoveAt(0);
                    AddChildren(newNode, lines, nodeLevel);
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Trims outer whitespace, then drops every semicolon, not just the leading ones: ";;A;B "
        /// gives "AB".
        /// </summary>
        private string GetName(string line)
        {
            line = line.Trim();
            line = line.Replace(";", "");

            return line;
        }

        /// <summary>
        /// Runs the file read and JSON parse on a thread-pool task; unlike GuidelineRead it does
        /// not load the CSV trees, so each item's Root stays null.
        /// </summary>
        public async Task<IGuideline> GuidelineReadAsync(string filename)
        {
            Task<IGuideline> task = new Task<IGuideline>(() => GetGuidelineFromString(File.ReadAllText(filename, Encoding.UTF8)));

            task.Start();

            return await task;
        }

        /// <summary>
        /// Writes the JSON from GetGuidelineAsString as UTF-8; Root trees are not written and the
        /// CSV files are not touched.
        /// </summary>
        public void GuidelineWrite(IGuideline guideline, string filename)
        {            
            File.WriteAllText(filename, GetGuidelineAsString(guideline), Encoding.UTF8);
        }

        /// <summary>
        /// Writes an already serialized string with File.WriteAllText's default encoding, UTF-8
        /// without a byte-order mark.
        /// </summary>
        public void GuidelineWriteByString(string guideline, string filename)
        {
            File.WriteAllText(filename, guideline);
        }

        public string GetGuidelineAsString(IGuideline guideline)
        {            
            return JsonConvert.SerializeObject(guideline, GetSettings());
        }

        /// <summary>
        /// Runs the type-name check first, so nothing is built when it throws, and returns the
        /// concrete Guideline so callers get its class-typed members.
        /// </summary>
        public Guideline.Model.Model.Guideline GetGuidelineFromString(string guidelineString)
        {
            CheckTypeNames(guidelineString);

            return JsonConvert.DeserializeObject<Guideline.Model.Model.Guideline>(guidelineString, GetSettings());
        }

        /// <summary>
        /// Streams through all tokens, so $type is checked at any depth. Empty or whitespace text
        /// passes unchecked and is left to the deserializer.
        /// </summary>
        private static void CheckTypeNames(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return;
            }

            using (JsonTextReader reader = new JsonTextReader(new StringReader(json)))
            {
                while (reader.Read())
                {
                    // The extra Read moves onto the value; only string values are checked.
                    if (reader.TokenType == JsonToken.PropertyName && (string)reader.Value == "$type" && reader.Read() && reader.TokenType == JsonToken.String)
                    {
                        string typeName = (string)reader.Value;

                        if (!IsModelType(ResolveType(typeName)))
                        {
                            throw new JsonSerializationException($"Type '{typeName}' is not a guideline model type.");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Splits an assembly-qualified name at its first comma outside square brackets, so commas
        /// inside generic arguments stay with the type name. Example:
        /// "System.Collections.Generic.List`1[[Guideline.Model.Model.IMapping, Guideline.Model]],
        /// mscorlib" binds the part before ", mscorlib" in assembly "mscorlib". With no such comma
        /// the assembly name passed is null.
        /// </summary>
        private static Type ResolveType(string typeName)
        {
            int depth = 0;
            for (int i = 0; i < typeName.Length; i++)
            {
                switch (typeName[i])
                {
                    case '[':
                        depth++;
                        break;
                    case ']':
                        depth--;
                        break;
                    case ',':
                        if (depth == 0)
                        {
                            return typeBinder.BindToType(typeName.Substring(i + 1).Trim(), typeName.Substring(0, i).Trim());
                        }
                        break;
                }
            }

            return typeBinder.BindToType(null, typeName.Trim());
        }

        /// <summary>
        /// Arrays are judged by their element type. A generic passes only when its namespace is
        /// System.Collections.Generic and every type argument passes in turn, so
        /// List&lt;IMapping&gt; is accepted while a generic from another namespace is not.
        /// </summary>
        private static bool IsModelType(Type type)
        {
            if (type.IsArray)
            {
                return IsModelType(type.GetElementType());
            }

            if (type.Assembly == typeof(Guideline.Model.Model.Guideline).Assembly || type.IsPrimitive || type == typeof(string))
            {
                return true;
            }

            return type.IsGenericType && type.Namespace == "System.Collections.Generic" && type.GetGenericArguments().All(IsModelType);
        }
    }
}
