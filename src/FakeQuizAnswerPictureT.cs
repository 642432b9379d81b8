/*
 * Holds a single Texture in a serializable class that Unity can store as a field.
 */
using UnityEngine;

[System.Serializable]
public class FakeQuizAnswerPictureT
{
    public Texture picture;
}
