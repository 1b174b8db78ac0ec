/// <summary>
/// Something that can be detached with one Detach call.
/// </summary>
public interface IDetachable
{
	void Detach();
}
