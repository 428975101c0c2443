using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;

namespace LordaLia.gohubtest
{
	/// <summary>
	/// Представляет инструкцию скрипта интерпретируемого сервером.
	/// Состоит из наименования инструкции (имя метода без префикса) за которым следует строка с аргументами.
	/// </summary>
	internal class ScriptCommand
	{
		/// <summary>
		/// Паттерн для разбивки строки на командую строку и комментарий.
		/// </summary>
		private static Regex CommandLinePattern = new Regex(@"^\s*(?:([\w-]+)(?:\s+(.*?))?)?\s*(?:(?://).*)?$");
		/// <summary>
		/// Паттерн для парсинга аргументов.
		/// </summary>
		private static Regex ArgumentPattern = new Regex(@"([^""\s]+?|""[^""]+?"")(?:\s+|$)");

		/// <summary>
		/// Имя команды.
		/// </summary>
		private string _name;
		/// <summary>
		/// Массив аргументов команды.
		/// </summary>
		private string[] _args;

		/// <summary>
		/// Создает пустой объект ScriptCommand.
		/// </summary>
		public ScriptCommand()
			: this(null)
		{
		}

		/// <summary>
		/// Создает объект ScriptCommand по заданному имени и аргументам.
		/// </summary>
		/// <param name="name">Имя команды.</param>
		/// <param name="args">Аргументы команды.</param>
		public ScriptCommand(string name, params string[] args)
		{
			_name = name;
			// A null argument array is replaced with an empty one, so Arguments is never null.
			_args = args ?? new string[0];
		}

		/// <summary>
		/// Создает объект ScriptCommand по заданному имени и аргументам.
		/// </summary>
		/// <param name="name">Имя команды.</param>
		/// <param name="args">Аргументы команды.</param>
		public ScriptCommand(string name, IEnumerable<string> args)
			: this(name, new List<string>(args).ToArray())
		{
		}

		public bool Empty
		{
			get { return string.IsNullOrEmpty(_name); }
		}

		public string Name
		{
			get { return _name; }
		}

		public string[] Arguments
		{
			get { return _args; }
		}

		/// <summary>
		/// Парсит строку и возвращает соответствующий объект ScriptCommand.
		/// </summary>
		/// <param name="commandLine">Строка для парсинга.</param>
		/// <returns></returns>
		public static ScriptCommand Parse(string commandLine)
		{
			// Null or empty input yields an empty command instead of an error.
			if (string.IsNullOrEmpty(commandLine))
				return new ScriptCommand();

			Match cmdLine = CommandLinePattern.Match(commandLine);
			if (!cmdLine.Success)
				throw new ArgumentException("Invalid script command line: " + commandLine);

			// A blank line or a comment-only line, such as "  // note", matches without a name and
			// gives an empty command.
			if(!cmdLine.Groups[1].Success)
				return new ScriptCommand();

			string name = cmdLine.Groups[1].Value;
			// When there are no arguments, group 2 does not match and its Value is empty, so the
			// argument list comes back empty.
			string args = cmdLine.Groups[2].Value;
			List<string> argsList = ParseCommandArgs(args);

			return new ScriptCommand(name, argsList);
		}

		/// <summary>
		/// Разбивает строку с аргументами на список аргументов.
		/// </summary>
		/// <param name="argsString">Строка с аргументами.</param>
		/// <returns></returns>
		public static List<string> ParseCommandArgs(string argsString)
		{
			List<string> argsList = new List<string>();
			// Arguments are split on whitespace, and double quotes keep spaces together. For
			// example, a "b c" gives [a, b c]. Quotes are stripped afterwards. An empty "" does
			// not match as a quoted argument.
			Match argument = ArgumentPattern.Match(argsString);
			while (argument.Success)
			{
				argsList.Add(argument.Groups[1].Value.Trim('"'));
				argument = argument.NextMatch();
			}
			return argsList;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			if (Empty)
			{
				// An empty command is shown by this marker, not by its name.
				return "<Empty command>";
			}
			sb.Append(_name);
			if (_args != null)
			{
				foreach (string arg in _args)
				{
					sb.AppendFormat(" \"{0}\"", arg);
				}
			}
			return sb.ToString();
		}
	}
}
