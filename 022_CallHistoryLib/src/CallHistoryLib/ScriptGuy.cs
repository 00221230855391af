using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using Microsoft.CSharp;

namespace ScriptGuy
{
	/// <summary>
	/// A C# script that formats a call: its code holds a public class with a public method
	/// string Execute(object call). _Instance is set once ScriptClass has compiled it.
	/// </summary>
	public class ScriptItem
	{
		public string Name;
		public string Code;
		public object _Instance;
		internal MethodInfo mExecute;

		public ScriptItem(string name, string code)
		{
			Name = name;
			Code = code;
		}

		public string Execute(object arg)
		{
			return (string)mExecute.Invoke(_Instance, new object[] { arg });
		}
	}

	/// <summary>
	/// Compiles script items with the framework's C# compiler and creates their instances;
	/// compile errors are thrown.
	/// </summary>
	public class ScriptClass
	{
		public ScriptClass(ScriptItem[] items)
		{
			foreach (ScriptItem item in items)
			{
				CompilerParameters cp = new CompilerParameters();
				cp.GenerateInMemory = true;
				cp.ReferencedAssemblies.Add("System.dll");
				cp.ReferencedAssemblies.Add("System.Core.dll");
				cp.ReferencedAssemblies.Add(typeof(ScriptClass).Assembly.Location);
				CompilerResults res = new CSharpCodeProvider().CompileAssemblyFromSource(cp, item.Code);
				if (res.Errors.HasErrors)
					throw new InvalidOperationException("Script " + item.Name + ": " + res.Errors[0].ToString());
				foreach (Type t in res.CompiledAssembly.GetExportedTypes())
				{
					MethodInfo mi = t.GetMethod("Execute", new Type[] { typeof(object) });
					if (mi != null && mi.ReturnType == typeof(string))
					{
						item.mExecute = mi;
						item._Instance = Activator.CreateInstance(t);
						break;
					}
				}
			}
		}

		public static string LoadFromFile(string path)
		{
			return File.ReadAllText(path);
		}
	}
}
