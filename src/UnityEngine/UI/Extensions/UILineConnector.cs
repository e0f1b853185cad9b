namespace UnityEngine.UI.Extensions
{
	/// <summary>
	/// The line the map draws between its areas; art is not drawn here.
	/// </summary>
	public class UILineConnector : MonoBehaviour
	{
	}
}
