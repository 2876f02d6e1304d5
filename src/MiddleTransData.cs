/// <summary>
/// A display wrapper around one protocol record; subclasses read it through info.
/// </summary>
public class MiddleTransData<T>
{
	public T info;

	public MiddleTransData()
	{
	}

	public virtual void SetNewData(T data)
	{
		info = data;
	}
}
