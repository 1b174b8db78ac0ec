using System;
using System.IO;

namespace BrataRen.MergeDragons {
	/// <summary>
	/// Reads back what GGBinaryWriter wrote; past the end of the stream it throws.
	/// </summary>
	public class GGBinaryReader {
		readonly BinaryReader reader;

		public GGBinaryReader(Stream stream) {
			reader = new BinaryReader(stream);
		}

		public T Read<T>() {
			object value;
			if (typeof(T) == typeof(int)) {
				value = reader.ReadInt32();
			} else if (typeof(T) == typeof(float)) {
				value = reader.ReadSingle();
			} else if (typeof(T) == typeof(bool)) {
				value = reader.ReadBoolean();
			} else if (typeof(T) == typeof(string)) {
				value = reader.ReadString();
			} else {
				throw new NotSupportedException("GGBinaryReader can't read " + typeof(T).Name);
			}
			return (T)value;
		}
	}
}
