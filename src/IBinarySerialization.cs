/*
 * Objects that save through GGBinaryWriter and load through GGBinaryReader, in the same order.
 */
using BrataRen.MergeDragons;

public interface IBinarySerialization
{
	void Write(GGBinaryWriter w);
	void Read(GGBinaryReader r);
}
