/*
 * Writes ints, floats, bools and length-prefixed strings through BinaryWriter, in the order that
 * GGBinaryReader.Read<T> calls must follow to read them back.
 */
using System.IO;

namespace BrataRen.MergeDragons {
	public class GGBinaryWriter {
		readonly BinaryWriter writer;

		public GGBinaryWriter(Stream stream) {
			writer = new BinaryWriter(stream);
		}

		public void Write(int value) { writer.Write(value); }
		public void Write(float value) { writer.Write(value); }
		public void Write(bool value) { writer.Write(value); }
		public void Write(string value) { writer.Write(value); }
	}
}
