namespace Newtonsoft.Json.Utilities
{
    // use reflection for .NET 2 compatibility
#if !(NET20 || NET35 || PORTABLE40 || PORTABLE)
    // DynamicMethod or lambda expression
    // to avoid performance hit, this should be isolated to a function that is called once per type

    // http://stackoverflow.com/questions/17797723/building-a-func-using-a-methodinfo-object-instead-of-actiont
    // makes a delegate from MethodInfo but still uses reflection when it is invoked

    // Func<object> perhaps for default(T) and default ctor
    public delegate object D1();
#endif
}
