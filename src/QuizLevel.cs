using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class QuizLevel : MonoBehaviour
{
	public QuizController quizController;
	
    public QuizQuestion[] quizQuestions;
    public FakeQuizAnswerPicture[] fakeQuizAnswerPicture;
    public int state;

    public ToyStyle titleStyle;
    public ToyStyle titleLevelStyle;
    public ToyStyle titleTotalStyle;
    public ToyStyle titlePointsStyle;
    public ToyStyle txtBtnListStyle;
    public ToyStyle txtCorrectStyle;
    public ToyStyle txtLockedStyle;
    public ToyStyle correctAnswerStyle;
    public ToyStyle wrongAnswerStyle;
    public ToyStyle pictureAnswerStyle;
    public ToyTextureStyle okFlagStyle;
	
	Vector2 scrollPosition = Vector2.zero;
	
	GameObject G;
	
    public static bool once = false;
    public static int correctPos;
	
	bool canTap = true;
	bool canEscape = true;

	// Use this for initialization
    public void Start() 
	{
		G = GameObject.FindGameObjectWithTag("GameController");
		Debug.Log(G);
		RandomizeBuiltinArray(fakeQuizAnswerPicture);
    }
	
	public IEnumerator Wait() 
	{
		yield return new WaitForSeconds(0.2f);
		Input.ResetInputAxes();
		canTap = true;
		Debug.Log("CAN TAP!!!");
	}
	
	public IEnumerator WaitEscape() 
	{
		yield return new WaitForSeconds(0.3f);
		Input.ResetInputAxes();
		canEscape = true;
		Debug.Log("CAN Escape!!!");
	}
	
    public void Update() 
	{
#if UNITY_IPHONE || UNITY_ANDROID
		if(Input.touchCount > 0)
		{
			Touch touch = Input.touches[0];
			if(touch.phase == TouchPhase.Began) canTap = true;

			if (touch.phase == TouchPhase.Moved)
			{
				scrollPosition.y += 3*touch.deltaPosition.y;
				canTap = false;
			}
			
			if(touch.phase == TouchPhase.Canceled)
			{
				Input.ResetInputAxes();
				StartCoroutine(Wait());
			}
			
			if(touch.phase == TouchPhase.Ended)
			{
				Input.ResetInputAxes();
				StartCoroutine(Wait());
			}
		}
#endif
    }
	
    public void RandomizeBuiltinArray(object[] arr)
    {
        for(var i = arr.Length - 1; i > 0; i--)
        {
            var r = Random.Range(0, i + 1);
            var tmp = arr[i];
            arr[i] = arr[r];
            arr[r] = tmp;
        }
    }
	
    public void RunOnce()
    {
        if (!once)
        {
 		    correctPos = Random.Range(1,5);
            RandomizeBuiltinArray(fakeQuizAnswerPicture);
			Debug.Log("ONCE!");
            once = true;
        }
    }

    public void OnGUI() 
	{
        int i = 0;
        int questionState = 0;
        int completedQuestions = 0;
		int ps = 0;

        int n = Application.loadedLevel;

		RunOnce();
		
		int questionStart = ( (GameMain)G.GetComponent(typeof(GameMain)) ).questionsPerLevel * (n-1);
		
		for(int it = 0; it < ( (GameMain)G.GetComponent(typeof(GameMain)) ).questionsPerLevel;it++)
		{
			ps = ( (GameMain)G.GetComponent(typeof(GameMain)) ).questionState[questionStart + it];
			if(ps == 1) completedQuestions++;
		}
		
        GuiLibrary.ToyLabel(new Rect(2, 1, 32, 9), new GUIContent("Level: " + n), titleLevelStyle);
        GuiLibrary.ToyLabel(new Rect(33, 1, 32, 9), new GUIContent("Total: " + ( (GameMain)G.GetComponent(typeof(GameMain)) ).points ), titleTotalStyle);
        GuiLibrary.ToyLabel(new Rect(66, 1, 32, 9), new GUIContent(completedQuestions + " / " + ( (GameMain)G.GetComponent(typeof(GameMain)) ).questionsPerLevel + ""), titlePointsStyle);

        if (state == 0)
        {
            Rect viewRect = GuiLibrary.CalculateRect(1, 15, 98, 75);
            int childDisplaySize = quizController.quizQuestions*11-1;
            Rect contentRect = GuiLibrary.CalculateRect(0, 0, 90, childDisplaySize);
            scrollPosition = GUI.BeginScrollView(viewRect, scrollPosition, contentRect);
            for (i = 0; i < quizController.quizQuestions; i++)
            {
                questionState = ((GameMain)G.GetComponent(typeof(GameMain))).questionState[(n - 1) * ((GameMain)G.GetComponent(typeof(GameMain))).questionsPerLevel + i];

                if (questionState == 0)
                    if (GuiLibrary.ToyButton(new Rect(4, i * 11, 86, 10), new GUIContent(quizQuestions[i].text), txtBtnListStyle))
						if(canTap) state = i + 1;

                if (questionState == 1)
                {
                    if (GuiLibrary.ToyButton(new Rect(4, i * 11, 86, 10), new GUIContent(""), txtBtnListStyle))
                        if(canTap) state = i + 1;
                    GuiLibrary.ToyLabel(new Rect(4, i * 11, 66, 10), new GUIContent(quizQuestions[i].text), txtBtnListStyle);
                    GuiLibrary.ToyLabel(new Rect(70, i * 11, 16, 10), new GUIContent("8"), txtCorrectStyle); //corect answer
                }
                
                if (questionState < 0)
                {
                    if (GuiLibrary.ToyButton(new Rect(4, i * 11, 86, 10), new GUIContent(""), txtBtnListStyle))
                        if(canTap) state = i + 1;
                    System.DateTime myDate = System.DateTime.Now;
                    int now = (60 * myDate.Hour) + myDate.Minute + 1;
                    int waitToTry = ( (GameMain)G.GetComponent(typeof(GameMain)) ).questionLockTime - (now - Mathf.Abs(questionState));
					
					GuiLibrary.ToyLabel(new Rect(4, i * 11, 66, 10), new GUIContent(quizQuestions[i].text + " - wait " + waitToTry + " min."), txtBtnListStyle);
                    GuiLibrary.ToyLabel(new Rect(70, i * 11, 16, 10), new GUIContent("T"), txtCorrectStyle);
                }
            }
			GUI.EndScrollView();
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				if(canEscape)
				{
					canEscape = false;
					Input.ResetInputAxes();
					( (GameMain)G.GetComponent(typeof(GameMain)) ).SaveToPlayerPrefs();
					( (GameMain)G.GetComponent(typeof(GameMain)) ).menu = 2;
					( (GameMain)G.GetComponent(typeof(GameMain)) ).world = 0;
					Application.LoadLevel("MainMenu");
				}
			}
			
		}

        if (state > 0)
        {
            int s = state - 1;
			int currentAnswerPicture = 0;
            questionState = ((GameMain)G.GetComponent(typeof(GameMain))).questionState[(n - 1) * ((GameMain)G.GetComponent(typeof(GameMain))).questionsPerLevel + s];
            if (questionState == 0)
            {
                GuiLibrary.ToyLabel(new Rect(1, 11, 98, 30), new GUIContent(quizQuestions[s].text), titleStyle);

                if (GuiLibrary.ToyButton(new Rect(5, 40, 40, 15), correctPos != 1 ? new GUIContent(fakeQuizAnswerPicture[1].picture) : new GUIContent(quizQuestions[s].picture), pictureAnswerStyle )) currentAnswerPicture = 1;
                if (GuiLibrary.ToyButton(new Rect(55, 40, 40, 15), correctPos != 2 ? new GUIContent(fakeQuizAnswerPicture[2].picture) : new GUIContent(quizQuestions[s].picture), pictureAnswerStyle )) currentAnswerPicture = 2;
                if (GuiLibrary.ToyButton(new Rect(5, 60, 40, 15), correctPos != 3 ? new GUIContent(fakeQuizAnswerPicture[3].picture) : new GUIContent(quizQuestions[s].picture), pictureAnswerStyle ))currentAnswerPicture = 3;
                if (GuiLibrary.ToyButton(new Rect(55, 60, 40, 15), correctPos != 4 ? new GUIContent(fakeQuizAnswerPicture[4].picture) : new GUIContent(quizQuestions[s].picture), pictureAnswerStyle ) )currentAnswerPicture = 4;
			
				
				if (currentAnswerPicture == correctPos)
				{
                    ((GameMain)G.GetComponent(typeof(GameMain))).points = ((GameMain)G.GetComponent(typeof(GameMain))).points + 1;
                    ((GameMain)G.GetComponent(typeof(GameMain))).questionState[(n - 1) * ((GameMain)G.GetComponent(typeof(GameMain))).questionsPerLevel + s] = 1;
                    ((GameMain)G.GetComponent(typeof(GameMain))).SaveToPlayerPrefs();
					
				}else if(currentAnswerPicture > 0)
				{
                    System.DateTime myDate = System.DateTime.Now;
                    int now = (60 * myDate.Hour) + myDate.Minute + 1;
                    ((GameMain)G.GetComponent(typeof(GameMain))).questionState[(n - 1) * ((GameMain)G.GetComponent(typeof(GameMain))).questionsPerLevel + s] = -now;
                    ((GameMain)G.GetComponent(typeof(GameMain))).SaveToPlayerPrefs();
				}
				
            }

            if (questionState == 1) 
			{
				GuiLibrary.ToyLabel(new Rect(1, 11, 98, 20), new GUIContent("Perfect!"), correctAnswerStyle);
				GuiLibrary.ToyTexture(new Rect(1, 30, 98, 15), new GUIContent(quizQuestions[s].picture), okFlagStyle);
				if(GuiLibrary.ToyButton(new Rect(30, 50, 40, 15), new GUIContent("Continue"), txtBtnListStyle))
				{
					state = -1;
					once = false;
				}
			}

            if (questionState < 0)
            {
                System.DateTime myDate = System.DateTime.Now;
                int now = (60 * myDate.Hour) + myDate.Minute + 1;
                int waitToTry = ( (GameMain)G.GetComponent(typeof(GameMain)) ).questionLockTime - (now - Mathf.Abs(questionState));
				GuiLibrary.ToyLabel(new Rect(1, 11, 98, 30), new GUIContent("Wrong!"), wrongAnswerStyle);
				GuiLibrary.ToyLabel(new Rect(10, 30, 80, 20), new GUIContent("You can try again in " + waitToTry + " minutes!"), titleStyle);
				if(GuiLibrary.ToyButton(new Rect(30, 50, 40, 15), new GUIContent("Continue"), txtBtnListStyle))
				{
					state = -1;
					once = false;
				}
			}

			if (Input.GetKeyUp(KeyCode.Escape))
			{
				if(canEscape)
				{
					Input.ResetInputAxes();
					( (GameMain)G.GetComponent(typeof(GameMain)) ).SaveToPlayerPrefs();
					canEscape = false;
					state = 0;
					StartCoroutine(WaitEscape());
				}
			}
        }

		if(state == -1)
		{
			Debug.Log("AAA!");
			for (i = 0; i < quizController.quizQuestions; i++)
			{
				questionState = ((GameMain)G.GetComponent(typeof(GameMain))).questionState[(n - 1) * ((GameMain)G.GetComponent(typeof(GameMain))).questionsPerLevel + i];
				if (questionState == 0)
				{
					state = i + 1;
					break;
				}else
				{
					state = 0;
				}
			}
		}

    }

}
