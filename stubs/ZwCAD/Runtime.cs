// Stand-in for ZWCAD's ZwSoft.ZwCAD.Runtime: only the members ZWGeo calls.
using System;

namespace ZwSoft.ZwCAD.Runtime
{
    public enum ErrorStatus
    {
        OK,
        UserBreak,
        LicenseExpired,
        NotInitializedYet,
        InvalidInput,
        FileNotFound,
        NotThatKindOfClass
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class CommandMethodAttribute : Attribute
    {
        public string GlobalName { get; }

        /// <summary>
        /// ZWCAD's attribute also has overloads with group name and flags; this stub has none.
        /// </summary>
        public CommandMethodAttribute(string globalName)
        {
            GlobalName = globalName;
        }
    }

    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    [AttributeUsage(AttributeTargets.Assembly)]
    public class ExtensionApplicationAttribute : Attribute
    {
        public Type Type { get; }

        public ExtensionApplicationAttribute(Type type)
        {
            Type = type;
        }
    }
}
