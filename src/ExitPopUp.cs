/*
 * Runs a menu's exit flow: holding Escape shows an exit confirmation panel and hides the three
 * menu buttons. Each public handler first plays the AudioSource on the scene object named
 * ButtonClick, then quits, restores the menu, loads LoadingScene, or opens a web page.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExitPopUp: MonoBehaviour

{
	public GameObject ExitPopBg;
    public GameObject playOfMainPage;
    public GameObject rateOfMainPage;
    public GameObject moreFunOfMainPage;
    void Start () 
	{
		// Hidden at start so only the menu buttons show until Escape is pressed.
		ExitPopBg.SetActive(false);
    }
    void Update()
		{
			// GetKey stays true while the key is held, so these same changes repeat each frame;
			// nothing here closes the panel.
			if(Input.GetKey(KeyCode.Escape))
			{
				Debug.Log("Exit Button Pressed");
				{
				ExitPopBg.SetActive(true);
                playOfMainPage.SetActive(false);
                rateOfMainPage.SetActive(false);
                moreFunOfMainPage.SetActive(false);
                }
			}
		}
	
	public void YesButton()
	{
        // Find runs on every click; if no object is named ButtonClick, or it has no AudioSource,
        // this throws and the following line is skipped.
        GameObject.Find("ButtonClick").GetComponent<AudioSource>().Play();
		Application.Quit();
	}
	public void NoButton()
	   {
        GameObject.Find("ButtonClick").GetComponent<AudioSource>().Play();
        ExitPopBg.SetActive(false);
        // Reverses Update's changes so the menu is back as it was before Escape.
        playOfMainPage.SetActive(true);
        rateOfMainPage.SetActive(true);
        moreFunOfMainPage.SetActive(true);
    }

    public void playButton()
    {
        GameObject.Find("ButtonClick").GetComponent<AudioSource>().Play();
        // Static, so the value survives the scene change made on the next line.
        LoadingScene.SceneNumber = 1;
        SceneManager.LoadScene("LoadingScene");
    }

    public void rateButton()
    {
        GameObject.Find("ButtonClick").GetComponent<AudioSource>().Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.galtebex.joomcleaningwashdishes");
    }

    public void moreFunButton()
    {
        GameObject.Find("ButtonClick").GetComponent<AudioSource>().Play();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=galtebex");
    }

    

    }
