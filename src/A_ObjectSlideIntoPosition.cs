/*
 * Drops an object into place: Set starts it 1000 units above the target, and Update eases it down
 * each frame.
 */
using UnityEngine;

public class A_ObjectSlideIntoPosition : MonoBehaviour
{
    Vector3 target;
    float lerpSpeed=5;

    public void Set(Vector3 position, float lerpSpeed = 10)
    {
        target = position;
        transform.position = target + Vector3.up * 1000;
        this.lerpSpeed = lerpSpeed;
    }

    void Update()
    {
        
        transform.position = Vector3.Lerp(transform.position, target, lerpSpeed * Time.deltaTime);

    }
}
