using System;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Engine;
using Xunit;

public class FactoryTests
{
	static Stack Pool(Factory f)
	{
		// The field name must follow Factory's private pool field.
		return (Stack)typeof(Factory).GetField("m_engpool", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
	}

	static bool WaitFor(Func<bool> done, int seconds)
	{
		Stopwatch w = Stopwatch.StartNew();
		while (!done()) {
			if (w.Elapsed.TotalSeconds > seconds) return false;
			Thread.Sleep(100);
		}
		return true;
	}

	[Fact]
	public void AnEngineTakenFromThePoolIsReplaced()
	{
		using (Factory f = new Factory()) {
			f.SetAppDataFolder("/tmp/engine-tests");
			f.StartPooling();
			// Pooling fills the pool with one engine in the background; up to 20 s.
			Assert.True(WaitFor(() => Pool(f).Count == 1, 20));
			object pooled = Pool(f).Peek();
			IEngine e = f.NewEngine();
			// NewEngine hands out the pooled engine itself, already set to the app data folder
			// given before pooling started.
			Assert.Same(pooled, e);
			Assert.Equal("/tmp/engine-tests", e.GetOption("app_data_folder"));
			// The taken engine is replaced by a new one.
			Assert.True(WaitFor(() => Pool(f).Count == 1, 20));
			Assert.NotSame(e, Pool(f).Peek());
		}
	}

	[Fact]
	public void WrapperForwardsAndAnswersIsPending()
	{
		using (Factory f = new Factory()) {
			IEngine e = f.NewEngine();
			int a = e.AddAfter(0, "x:=1", 0);
			((IBuiltin)e).SetVariable("v", 2);
			Assert.Equal(2, ((IBuiltin)e).GetVariable("v"));
			Assert.Equal(1, e.IsBoundAt(a, "x"));
			// Only the string "-PENDING" under "%result" counts as pending; the number 1 or a
			// missing key does not.
			Assert.True(e.IsPending(new Hashtable { { "%result", "-PENDING" } }));
			Assert.False(e.IsPending(new Hashtable { { "%result", "1" } }));
			Assert.False(e.IsPending(new Hashtable { { "%result", 1 } }));
			Assert.False(e.IsPending(new Hashtable()));
		}
	}
}
