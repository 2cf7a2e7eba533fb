using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps global state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays a scene as a player does: the scene's buttons and drag triggers call the Manager's
/// handlers, and a dragged piece follows the pointer onto its target.</summary>
static class Play
{
	public static T Load<T>() where T : MonoBehaviour
	{
		Application.LoadLevel(typeof(T).Name);
		Player.Frame();
		return GameObject.Find("Manager").GetComponent<T>();
	}

	public static void Drag(Transform piece, Transform target)
	{
		Input.mousePosition = target.position;
		(piece.GetComponent<dragObject>() ?? piece.gameObject.AddComponent<dragObject>()).OnDrag();
	}

	public static void Wait(float seconds)
	{
		Player.Run(seconds);
	}

	public static bool Ended
	{
		get { return GameObject.Find("explode").GetComponent<CanvasGroup>().alpha == 1; }
	}

	public static Sprite Picture(Transform piece)
	{
		return piece.GetComponent<Image>().sprite;
	}
}
