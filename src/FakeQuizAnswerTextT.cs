/*
 * Holds a single string in a serializable class that Unity can store as a field.
 */
using UnityEngine;

[System.Serializable]
public class FakeQuizAnswerTextT
{
    public string text;
}
