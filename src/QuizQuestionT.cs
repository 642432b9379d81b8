/*
 * Groups a Texture, a text string and an integer points field into one serializable record.
 */
using UnityEngine;

[System.Serializable]
public class QuizQuestionT
{
    public Texture picture;
    public string text;
    public int points;
}
