using System;
using System.IO;
using Engine;

// Takes an engine from the Factory's pool and edits its regions through the wrapper.
class Program
{
	static void Main()
	{
		using (Factory f = new Factory())
		{
			f.SetAppDataFolder(Path.Combine(Path.GetTempPath(), "engine-example"));
			f.StartPooling();
			IEngine e = f.NewEngine();
			Console.WriteLine("app data folder: " + e.GetOption("app_data_folder"));

			int a = e.AddAfter(0, "x:=1", 0);
			int b = e.AddAfter(a, "y:=x+1", 0);
			int c = e.AddBefore(a, "note", 0);
			e.Update(a, "x:=5", 0);
			Console.WriteLine("x at region b: " + e.GetValueAt(b, "x")["%result"]);
			Console.WriteLine("y bound at region a: " + e.IsBoundAt(a, "y") + ", at b: " + e.IsBoundAt(b, "y"));
			e.Remove(a);
			// The lookup can give null once x's region is removed, which prints as "unbound".
			Console.WriteLine("x after removing its region: " + (e.GetLastAvailable("x")["%result"] ?? "unbound"));
			Console.WriteLine("region c: " + e.GetValueAsync(c)["%result"]);

			// The same query is made while the worker is suspended and again after it resumes, so
			// IsPending can be compared.
			e.SuspendWorker();
			Console.WriteLine("pending while suspended: " + e.IsPending(e.GetValueAsync(b)));
			e.ResumeWorker();
			Console.WriteLine("pending after resume: " + e.IsPending(e.GetValueAsync(b)));
			e.Unload();
		}
	}
}
