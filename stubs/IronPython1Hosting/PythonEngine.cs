// Stand-in for the IronPython 1 hosting API, which no registry serves: the members that the add-ins call, each
// handing on to the IronPython 3.4 package, so scripts are Python 3.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Microsoft.Scripting;
using Microsoft.Scripting.Hosting;
using IronPython.Modules;
using IronPython.Runtime.Exceptions;

namespace IronPython.Hosting
{
	public class PythonEngine
	{
		private const string MethodName = "__enpython_method__";
		private const string Indent = "    ";
		private ScriptEngine engine = Python.CreateEngine();
		private ClrModule clr;

		public PythonEngine()
		{
			clr = new ClrModule(engine.Runtime);
		}

		public EngineModule CreateModule()
		{
			return new EngineModule(engine);
		}

		public void Execute(string scriptText, EngineModule module)
		{
			Run(scriptText, module, 0, 0);
		}

		/// <summary>
		/// The statements become the body of a function with those parameters whose globals are the module.
		/// </summary>
		public TDelegate CreateMethod<TDelegate>(string body, IList<string> parameterNames, EngineModule module)
		{
			StringBuilder function = new StringBuilder();
			function.AppendFormat("def {0}({1}):\n", MethodName, String.Join(", ", parameterNames));
			foreach (string line in body.Replace("\r\n", "\n").Split('\n'))
			{
				function.Append(Indent).Append(line).Append('\n');
			}
			function.Append(Indent).Append("pass\n");
			Run(function.ToString(), module, 1, Indent.Length);
			object method = module.Scope.GetVariable(MethodName);
			module.Scope.RemoveVariable(MethodName);
			return engine.Operations.ConvertTo<TDelegate>(method);
		}

		public object Import(string name)
		{
			return name == "clr" ? clr : (object)engine.ImportModule(name);
		}

		/// <summary>
		/// Syntax errors are counted in the text the caller passed, without the lines and columns added to it.
		/// </summary>
		private void Run(string text, EngineModule module, int addedLines, int addedColumns)
		{
			try
			{
				engine.Execute(text, module.Scope);
			}
			catch (SyntaxErrorException exception)
			{
				throw new PythonSyntaxErrorException(exception.Message, exception.Line - addedLines,
					Math.Max(1, exception.Column - addedColumns), exception);
			}
		}
	}

	public class EngineModule
	{
		internal EngineModule(ScriptEngine engine)
		{
			Globals = new Dictionary<string, object>();
			Scope = engine.CreateScope(Globals);
		}

		/// <summary>
		/// The module's names: what is added here is visible to its scripts.
		/// </summary>
		public IDictionary<string, object> Globals { get; private set; }

		internal ScriptScope Scope { get; private set; }
	}
}

namespace IronPython.Modules
{
	public class ClrModule
	{
		private ScriptRuntime runtime;

		internal ClrModule(ScriptRuntime runtime)
		{
			this.runtime = runtime;
		}

		/// <summary>
		/// The assemblies' namespaces become importable in every module of the engine.
		/// </summary>
		public void AddReferenceByPartialName(params string[] names)
		{
			foreach (string name in names)
			{
				runtime.LoadAssembly(Assembly.Load(name));
			}
		}
	}
}

namespace IronPython.Runtime.Exceptions
{
	public class PythonSyntaxErrorException : Exception
	{
		internal PythonSyntaxErrorException(string message, int line, int column, Exception inner) : base(message, inner)
		{
			Line = line;
			Column = column;
		}

		public int Line { get; private set; }

		public int Column { get; private set; }
	}
}
