using UnityEngine;

#if UNITY_IPHONE
#endif


public class NativeRateUS{
	public string title;
	public string message;
	public string yes;
	public string later;
	public string no;
	public string appLink;
	

	public NativeRateUS(string title, string message){
		this.title = title;
		this.message = message;
		this.yes = "Rate app";
		this.later = "Later";
		this.no = "No, thanks";
	}

	public NativeRateUS(string title, string message, string yes, string later, string no){
		this.title = title;
		this.message = message;
		this.yes = yes;
		this.later = later;
		this.no = no;
	}

	
	public void SetAppLink(string _appLink){

		this.appLink = _appLink;

	}

	public void InitRateUS(){
		AndroidRateUsPopUp RateUsPopUp=AndroidRateUsPopUp.Create(title, message, yes, later, no);

		RateUsPopUp.appLink = appLink;
	}




}
