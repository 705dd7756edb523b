using UnityEngine;
using UnityEngine.UI; //If you need to access UI Elements use this!

/// <summary>
/// Demo of LeanTween on a UI RectTransform. Every tween starts here; setDelay of 1 to 4 seconds
/// spaces the later ones out.
/// </summary>
public class UIExampleCS : MonoBehaviour {

	//Browse to a RectTransform element in your scene to animate it
	public RectTransform button;

	// Use this for initialization
	void Start () { //This is more or less a tour through various (but far from all) LeanTween features

		Debug.Log("For better examples unzip the 4.6_Examples folder!");

		//A simple UI example 
		if(button==null){
			Debug.LogError("Button not assigned! Create a new button via Hierarchy->Create->UI->Button. Then assign it to the button variable");
			// Every tween below reads button, so stop here instead of failing on each one.
			return;
		}

		// This tween is tied to the button's GameObject, the later value tweens to this
		// GameObject.
		LeanTween.value( button.gameObject, button.anchoredPosition, new Vector2(200f, 100f), 1.0f ).setOnUpdate( 
            delegate( Vector2 val ) { 
				button.anchoredPosition = val;
            });

		//A simple value from System.Single 
		//Use this to create a more advanced animation with more than the direct ease in, ease out, etc
		//eg. a quick beginning, a slow middle and a fast ending
		LeanTween.value( gameObject, 1f, 0.5f, 1.0f ).setOnUpdate( 
            delegate( float volume ) { 
			    Debug.Log("volume:"+volume);
            });

		//This will you LeanTween to move a gameobject
		LeanTween.value( gameObject, gameObject.transform.position, gameObject.transform.position + new Vector3(0f, 1.0f, 0f), 1.0f ).setOnUpdate( 
            delegate( Vector3 val ) { 
				gameObject.transform.position = val;
            });


		//This example will modify the button element's color from red to green
		LeanTween.value( gameObject, Color.red, Color.green, 1.0f ).setOnUpdate( 
            delegate( Color val ) { 
		    	// The button needs an Image component, which is fetched again on every tween
		    	// update.
		    	Image img = (Image)button.gameObject.GetComponent(typeof(Image));
				img.color = val;
            });

		//MOVE
		LeanTween.move(button, new Vector3(200f,-100f,0f),1.0f).setDelay(1f);

		//ROTATE AROUND
		LeanTween.rotateAround(button,Vector3.forward, 90f,1.0f).setDelay(2f);

		//SCALE
		LeanTween.scale(button,button.localScale*2.0f,1.0f).setDelay(3f);

		//EASETYPE
		LeanTween.rotateAround(button,Vector3.forward, -90f,1.0f).setDelay(4f).setEase(LeanTweenType.easeInOutElastic);

	}//end start

}
