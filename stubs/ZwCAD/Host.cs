// Stand-in for the ZWCAD host program: loads a plug-in, starts its IExtensionApplication, runs the
// commands it registers with [CommandMethod] and ends it on close. No more than the host's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ZwSoft.ZwCAD.Runtime;

namespace ZwSoft.ZwCAD
{
    public static class Host
    {
        private static readonly Dictionary<string, MethodInfo> commands = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
        private static readonly List<IExtensionApplication> applications = new List<IExtensionApplication>();
        internal static readonly Dictionary<string, string[]> help = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
        private static string lastCommand;

        /// <summary>command line output</summary>
        public static event Action<string> Message;

        /// <summary>the drawing may have changed</summary>
        public static event Action Changed;

        public static void Load(string path)
        {
            Assembly asm = Assembly.LoadFrom(path);
            foreach (MethodInfo m in asm.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)))
                foreach (CommandMethodAttribute cmd in m.GetCustomAttributes<CommandMethodAttribute>())
                    commands[cmd.GlobalName] = m;
            foreach (ExtensionApplicationAttribute ext in asm.GetCustomAttributes<ExtensionApplicationAttribute>())
            {
                IExtensionApplication app = (IExtensionApplication)Activator.CreateInstance(ext.Type);
                applications.Add(app);
                app.Initialize();
            }
        }

        public static void Run(string command)
        {
            Write("Command: " + command);
            if (commands.TryGetValue(command.TrimStart('_', '.'), out MethodInfo m))
            {
                lastCommand = command.TrimStart('_', '.');
                try
                {
                    m.Invoke(null, null);
                }
                catch (TargetInvocationException e)
                {
                    Write(e.InnerException.ToString());
                }
            }
            else if (!command.StartsWith("_.ZOOM", StringComparison.OrdinalIgnoreCase))
                Write("Unknown command \"" + command + "\"");
            Refresh();
        }

        /// <summary>
        /// F1: the help file and topic of the last command that ran, on the command line (there is no help viewer)
        /// </summary>
        public static void Help()
        {
            if (lastCommand != null && help.TryGetValue(lastCommand, out string[] h))
                Write("Help: " + h[0] + ", topic " + h[1]);
        }

        public static void Terminate()
        {
            foreach (IExtensionApplication app in applications)
                app.Terminate();
            applications.Clear();
        }

        internal static void Write(string message)
        {
            Message?.Invoke(message);
        }

        internal static void Refresh()
        {
            Changed?.Invoke();
        }
    }
}
