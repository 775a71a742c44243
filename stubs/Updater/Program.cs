// Stand-in for the maker's updater (not to be had). It updates nothing: it only records that it
// was started, and with which arguments, in Updater.log in the working folder (the program's
// folder, which the program hands on).
using System;
using System.IO;

class Updater
{
    static void Main(string[] args)
    {
        File.AppendAllText("Updater.log",
            DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " started: " + string.Join(" ", args) + Environment.NewLine);
    }
}
