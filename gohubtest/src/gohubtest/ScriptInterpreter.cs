/*
 * Runs command scripts line by line against one CommandContext, which lives for the whole script
 * so state set by one command is seen by later ones. RunScript with a path opens the file with
 * code page 1251 and hands the reader to RunScript with a TextReader. Each parsed command whose
 * Empty is false is echoed with "> " and passed to CommandDispatcher, and any non-null result is
 * printed indented.
 */
using System;
using System.IO;
using System.Text;

namespace LordaLia.gohubtest
{
    class ScriptInterpreter : IDisposable
    {
        private CommandContext _context;

        public ScriptInterpreter()
        {
            _context = new CommandContext();
        }

        public static void RunScript(String scriptFilePath)
        {
			if (string.IsNullOrEmpty(scriptFilePath))
				throw new ArgumentNullException("scriptFilePath");

			Console.WriteLine("---\nRun script: " + scriptFilePath + " . . .");

			using (StreamReader reader = new StreamReader(scriptFilePath, Encoding.GetEncoding(1251)))
			{
				RunScript(reader);
			}
			
			Console.WriteLine("Script: " + scriptFilePath + " completed");
        }

		public static void RunScript(TextReader textReader)
		{
			// An exception from any command ends the loop. The using blocks still dispose the
			// interpreter and close the reader.
			using (ScriptInterpreter interpreter = new ScriptInterpreter())
			{
				while (true)
				{
					string line = textReader.ReadLine();
					if (line == null) 
						break;
					ScriptCommand command = ScriptCommand.Parse(line);
					if (!command.Empty) 
					{
						Console.WriteLine("> " + command);
						interpreter.PerformCommand(command);
					}
				}
			}
		}

        public void PerformCommand(String cmdLine)
        {
			ScriptCommand command = ScriptCommand.Parse(cmdLine);
			PerformCommand(command);
        }

		public void PerformCommand(ScriptCommand command)
		{
			if (!command.Empty)
			{
				object result = CommandDispatcher.Dispatch<CommandContext>(_context, command.Name, command.Arguments);
				if (result != null) Console.WriteLine("    " + result);
			}
		}

        public void Dispose()
        {
            // The field is nulled inside the using block, so the context is disposed once. A
            // second Dispose enters using with null, which does nothing.
            using (_context)
            {
                _context = null;
            }
        }
    }
}
