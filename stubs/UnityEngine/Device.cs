// Part of the stand-in for the Unity 4.x engine, written for this project: the device (SystemInfo)
// and the Android Java bridge, which the scripts reach only on Android and which answers nothing here.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public sealed class SystemInfo
	{
		public static string graphicsDeviceName { get { return "Desktop OpenGL Renderer"; } }

		// A stable id for this machine: the SHA-1 of its machine id (or host name), in hex.
		public static string deviceUniqueIdentifier
		{
			get
			{
				string seed = Environment.MachineName;
				try { if (File.Exists("/etc/machine-id")) seed = File.ReadAllText("/etc/machine-id").Trim(); }
				catch (IOException) { }
				byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(seed));
				return Convert.ToHexString(hash).ToLowerInvariant();
			}
		}
	}

	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) { return default(T); }
		public T GetStatic<T>(string fieldName) { return default(T); }
		public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
