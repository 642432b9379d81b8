/*
 * Declares four serializable data holders with public fields and empty constructors: a question
 * with picture, text and points, decoy answers as picture or text, and a quiz title with counters.
 */
using System;
using UnityEngine;

[Serializable]
public class QuizQuestion
{
	public Texture picture;

	public string text;

	public int points;

	public QuizQuestion()
	{
	}
}

[Serializable]
public class FakeQuizAnswerPicture
{
	public Texture picture;

	public FakeQuizAnswerPicture()
	{
	}
}

[Serializable]
public class FakeQuizAnswerText
{
	public string text;

	public FakeQuizAnswerText()
	{
	}
}

[Serializable]
public class QuizController
{
	public string title;

	public int currentQuestion;

	public int quizQuestions;

	public QuizController()
	{
	}
}
