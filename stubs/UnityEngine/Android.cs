// Stand-in for Unity's Java bridge, AndroidJavaObject and AndroidJavaClass (Unity engine). There is no Java
// here: a call does nothing and returns the type's default, a field reads as its default, and a static
// object field gives a blank object.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) { return default; }
        public T Get<T>(string fieldName) { return default; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
        public T GetStatic<T>(string fieldName)
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject() : default;
        }
    }
}
