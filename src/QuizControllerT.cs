/*
 * Groups a title string and two integer fields into one serializable record.
 */
using UnityEngine;

[System.Serializable]
public class QuizControllerT
{
	public string title;
	public int currentQuestion;
	public int quizQuestions;
}
