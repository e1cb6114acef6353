using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does Unity's part: dotnet run --project example -- SCENE [STEP ...]. The device: steps that come
/// first are applied, SCENE is loaded and played for one second, then the other steps run in order.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: example SCENE [device:SETTING ...] [tap:NAME | wait:SECONDS | key:back | click | type:TEXT | drag:NAME:PIXELS | device:SETTING ...]");
            return 2;
        }
        string folder = Environment.GetEnvironmentVariable("ENTRANCE_DEVICE_FOLDER")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "entrance-builder");
        Host.Start(folder);
        Engine.Reported += line => Console.WriteLine(Time.time.ToString("0.00").PadLeft(7) + "  " + line);
        int leading = args.Skip(1).TakeWhile(a => a.StartsWith("device:") && !a.StartsWith("device:photo=")).Count();
        foreach (string step in args.Skip(1).Take(leading)) Host.Run(step);
        Engine.LoadScene(args[0]);
        Engine.Play(1);
        foreach (string step in args.Skip(1 + leading)) Host.Run(step);
        return Engine.Errors.Count == 0 ? 0 : 1;
    }
}
