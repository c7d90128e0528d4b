/*
 * Lists the external applications a mapping can come from; each EnumMember value gives the
 * serialized name, which here always equals the member name.
 */
using System;
using System.Runtime.Serialization;

namespace Guideline.Model.Enums
{
    /// <summary>
    /// Defines source systems for applications to identify their external references.
    /// </summary>
    [Serializable]
    public enum SourceSystems
    {
        /// <summary>
        /// None is the zero value, so a SourceSystems field that was never set reads as None, and
        /// Mapping.GetName writes it as "None".
        /// </summary>
        [EnumMember(Value = "None")]
        None,

        [EnumMember(Value = "Revit")]
        Revit,

        [EnumMember(Value = "Dynamo")]
        Dynamo,

        [EnumMember(Value = "Rhino")]
        Rhino,

        [EnumMember(Value = "IFC")]
        IFC,

        [EnumMember(Value = "Navis")]
        Navis,

        [EnumMember(Value = "Speckle")]
        Speckle,

        [EnumMember(Value = "Grasshopper")]
        Grasshopper,

        [EnumMember(Value = "AutoCAD")]
        AutoCAD,

        [EnumMember(Value = "Civil3D")]
        Civil3D,

        [EnumMember(Value = "Blender")]
        Blender,

        [EnumMember(Value = "Unity")]
        Unity,

        [EnumMember(Value = "Unreal")]
        Unreal,

        [EnumMember(Value = "Excel")]
        Excel,

        [EnumMember(Value = "AIInventory")]
        AIInventory,

        [EnumMember(Value = "BIMQ")]
        BIMQ
    }
}
