/*
 * Tries to open a file on c:\ and prints a Japanese message if any exception occurs.
 */
using System;
using System.IO;
namespace SecurityApp6
{
	class UntrustworthyClass
	{
		public static void Method()
		{
			try
			{
				StreamReader reader = File.OpenText("c:\\animals.txt");
			}
			catch
			{
				Console.WriteLine("ファイルを開けません。");
			}
		}
	}
}
