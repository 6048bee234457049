// Stand-in for UnityEngine.AndroidJavaObject / AndroidJavaClass, own code. There is no Java here:
// every call does nothing and every read answers the type's default value.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args) { }

		internal AndroidJavaObject() { }

		public void Call(string methodName, params object[] args) { }

		public ReturnType Call<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }

		public void CallStatic(string methodName, params object[] args) { }

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }

		public FieldType Get<FieldType>(string fieldName) { return default(FieldType); }

		public FieldType GetStatic<FieldType>(string fieldName) { return default(FieldType); }

	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}
}
