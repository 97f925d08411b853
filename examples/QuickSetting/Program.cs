// Plays the part of the settings program that hosts the plug-in: it creates CContractInterface as
// the COM host would, and calls the IContractInterface methods named on its command line.
using System;
using System.Reflection;
using PluginsContract;

namespace QuickSetting
{
    class Program
    {
        /// <summary>
        /// Each argument is Method or Method:arg1,arg2,…; prints "Method -> answer", one line a call.
        /// </summary>
        /// <param name="args"></param>
        static void Main(string[] args)
        {
            IContractInterface contract = new CContractInterface();
            foreach (string arg in args)
            {
                // Split at the first colon only, so values may hold colons: "M:1,a:b" gives method
                // "M" and values "1" and "a:b".
                string[] parts = arg.Split(new[] { ':' }, 2);
                // A trailing colon, as in "M:", gives one empty value rather than none; commas
                // always separate values.
                string[] values = parts.Length > 1 ? parts[1].Split(',') : new string[0];
                MethodInfo method = typeof(IContractInterface).GetMethod(parts[0]);
                if (method == null)
                {
                    Console.WriteLine(parts[0] + ": no such method of IContractInterface");
                    continue;
                }

                ParameterInfo[] parameters = method.GetParameters();
                if (parameters.Length != values.Length)
                {
                    Console.WriteLine(parts[0] + ": takes " + parameters.Length + " argument(s), not " + values.Length);
                    continue;
                }

                object[] objs = new object[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    objs[i] = Convert.ChangeType(values[i], parameters[i].ParameterType);
                }
                // A void method gives null, which prints as "M -> " with nothing after the arrow.
                Console.WriteLine(parts[0] + " -> " + method.Invoke(contract, objs));
            }
        }
    }
}
