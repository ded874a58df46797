/// <summary>
/// Something that is knocked down dies when its kaput model takes its place.
/// </summary>
public interface IKnockedDown
{
	void Die();
}
