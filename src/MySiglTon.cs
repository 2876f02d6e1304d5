/// <summary>
/// A lazily created shared instance of T. For a reference type, default(T) is null, so the first
/// read builds one with new T() and every later read returns that same instance.
/// </summary>
public class MySiglTon<T> where T : new()  
{
    private static T sInstance;

    public static T instance
    {
        get
        {
            if (MySiglTon<T>.sInstance == null)
            {
               T t = default(T);
                if (t != null)
                {
                    t = default(T);
                }
                else
                {
                    t = new T();
                }
                MySiglTon<T>.sInstance = t;
            }
            return MySiglTon<T>.sInstance;
        }
    }
    public MySiglTon()
    {
    }
} 
