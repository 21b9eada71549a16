/*
 * Shakes a UI element around its position each time it is enabled. Random offsets shrink every
 * frame until they fall below a minimum, and then the start position is put back. Disabling stops
 * the coroutine.
 */
using System.Collections;
using UnityEngine;

public class WobbleAnimation : MonoBehaviour
{
    private RectTransform _transform;

    [Header("Wobble Size")]
    [SerializeField]
    private float _wobbleSize = 1.0f;

    [Header("Wobble Dampen")]
    [SerializeField]
    private float _wobbleDampen = 0.9f;

    [Header("Wobble Min")]
    [SerializeField]
    private float _wobbleMin = 0.001f;

    private void OnEnable()
    {
        _transform = GetComponent<RectTransform>();
        StartWobble();
    }

    private void OnDisable()
    {
        StopAllCoroutines();
    }

    private void StartWobble()
    {
        StartCoroutine(Wobble(_wobbleSize));
    }

    private IEnumerator Wobble(float size)
    {
        Vector3 startPosition = _transform.localPosition;
        // Size is multiplied by the dampen factor each frame. With size 1, dampen 0.9 and min
        // 0.001, the loop runs 66 frames, since 0.9^65 is about 0.00106 and 0.9^66 about 0.00096.
        // A dampen of 1 or more keeps it from ending.
        while (size > _wobbleMin)
        {
            size *= _wobbleDampen;
            // Each offset is taken from the start position, which is restored at the end.
            Vector3 newPosition = startPosition;
            newPosition.x += Random.Range(-size, size);
            newPosition.y += Random.Range(-size, size);
            _transform.localPosition = newPosition;
            yield return null;
        }
        _transform.localPosition = startPosition;
    }
}
