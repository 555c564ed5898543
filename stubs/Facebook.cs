// Stands in for the Facebook SDK, a sign-in and social service: the plain loader, factory and iOS
// bridge types that src/Facebook/IOSFacebookLoader.cs builds on. Nothing talks to Facebook.
using UnityEngine;

namespace FB
{
	public interface IFacebook { }

	// The iOS native bridge.
	public class IOSFacebook : MonoBehaviour, IFacebook { }

	public abstract class CompiledFacebookLoader : MonoBehaviour
	{
		// The SDK's active implementation, kept once a loader starts.
		public static IFacebook Implementation { get; private set; }

		protected abstract IFacebook fb { get; }

		void Start()
		{
			Implementation = fb;
		}
	}

	public static class FBComponentFactory
	{
		const string objectName = "FacebookSDK";

		// Every read gives the same component on the SDK's one object.
		public static T GetComponent<T>() where T : MonoBehaviour
		{
			GameObject sdk = GameObject.Find(objectName) ?? new GameObject(objectName);
			return sdk.GetComponent<T>() ?? sdk.AddComponent<T>();
		}
	}
}
