using UnityEngine;

/// <summary>
/// Native message.
/// </summary>
public class NativeMessage {
	/// <summary>
	/// Initializes a new instance of the <see cref="NativeMessage"/> class.
	/// </summary>
	/// <param name="title">Title.</param>
	/// <param name="message">Message.</param>
	public NativeMessage(string title, string message){
		// Constructing one immediately shows an Android dialog through AndroidMessage.Create; the
		// object holds no state. This form uses "Ok" as the button label.
		init(title, message, "Ok");
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="NativeMessage"/> class.
	/// </summary>
	/// <param name="title">Title.</param>
	/// <param name="message">Message.</param>
	/// <param name="ok">Ok.</param>
	public NativeMessage(string title, string message, string ok){
		init(title, message, ok);
	}

	/// <summary>
	/// Init with specified title, message and ok.
	/// </summary>
	/// <param name="title">Title.</param>
	/// <param name="message">Message.</param>
	/// <param name="ok">Ok.</param>
	private void init(string title, string message, string ok) {
		AndroidMessage.Create(title, message, ok);
	}
}
