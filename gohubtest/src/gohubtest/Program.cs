/*
 * Console test driver. With no arguments it prints usage and reads commands from the console until
 * end of input or a quit word; otherwise it runs each argument as a script file, in order.
 * Commands go to ScriptInterpreter, and any exception that escapes to Main is printed rather than
 * rethrown.
 */
using System;
using System.Reflection;
using System.IO;

namespace LordaLia.gohubtest
{
    class Program
    {        
        static void Main(string[] args)
        {
            try
            {
                int argCount = args.Length;
                if (argCount == 0)
                {
                    PrintUsage();
                    RunCommandInterpreter();
                    return;
                }

                // An exception from one script propagates out of RunScripts, so the files after it
                // are not run.
                RunScripts(args);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }            
        }
        
        static void RunCommandInterpreter()
        {
            string cmdLine;

            // The using block disposes the interpreter on every exit from the loop, including the
            // returns.
            using (ScriptInterpreter interpreter = new ScriptInterpreter())
            {
                while (true)
                {
                    Console.Write("> ");
                    // ReadLine returns null at end of input, which ends the loop.
                    cmdLine = Console.ReadLine();
                    if (cmdLine == null)
                    {
                        return;
                    }

                    try
                    {
                        interpreter.PerformCommand(cmdLine);
                    }
                    catch (ArgumentException)
                    {
                        // Help and quit words are only looked at when PerformCommand rejects the
                        // line with ArgumentException. Matching trims and lowercases the line, so
                        // " QUIT " also exits.
                        switch (cmdLine.Trim().ToLower())
                        {
                            case "?":
                            case "h":
                            case "help":
                                PrintCommandList();
                                break;
                            case "q":
                            case "quit":
                            case "exit":
                                return;
                            default:
                                Console.WriteLine("Invalid command: " + cmdLine);
                                PrintComtrolCommands();
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any other exception is printed and the loop keeps reading.
                        Console.WriteLine(ex);
                    }                    
                }
            }
        }

        static void RunScripts(string[] args)
        {
            foreach (string fileName in args)
            {
                ScriptInterpreter.RunScript(fileName);
            }
        }

        static void PrintUsage()
        {
            const string s = @"Usage:

    {0} [file-name [file-name [...]]]

Where 'file-name' is a path to a command script file.
Path to file can be relative or absolute. If a file path contains 
whitespaces, it shoult be separated by the quote symbols: (""). 
Script files contains a commands with parameters or without.
Valid script commands:";

            Assembly assembly = Assembly.GetExecutingAssembly();
            string appName = Path.GetFileNameWithoutExtension(assembly.Location);
            // The {0} in the usage text becomes the executable's file name without its extension,
            // and the doubled quote in the verbatim string prints as one quote.
            Console.WriteLine(s, appName);

            PrintCommandList();
            PrintComtrolCommands();
        }

        static void PrintCommandList()
        {
            // Command names come from CommandDispatcher for the CommandContext type, and each is
            // printed indented by four spaces.
            foreach (var s in CommandDispatcher.GetCommandList<CommandContext>())
            {
                Console.WriteLine("    " + s);
            }
        }

        static void PrintComtrolCommands()
        {
            Console.WriteLine("Type 'help' or '?' to help.");
            Console.WriteLine("Type 'exit' or 'quit' to exit.");
        }

        private static readonly string _appDir = GetAppDir();

        /// <summary>
        /// Gives the directory of the file the executing assembly was loaded from, computed once
        /// during static initialization.
        /// </summary>
        private static string GetAppDir()
        {
            Assembly thisExe;
            thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            string appDir = Path.GetDirectoryName(thisExe.Location);
            return appDir;
        }
    }
}
