/*
 * Contract for writing image bytes under a file name and returning a string, disposable.
 */
using System;

namespace VALBEZA.XmcdDiff.DiffEngine {
	public interface IImageCache : IDisposable {
		string WriteImage(string fileName, byte[] data);
	}
}
