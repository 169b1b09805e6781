/*
 * Slides a light strip along its local x axis and cycles the texture offset of its second material
 * so the bulbs appear to flicker. Start picks a random phase for that offset and, through Switch,
 * starts the Light loop one frame later; OnDisable stops it.
 */
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

public class ChristmasLights : MonoBehaviour
{
    [SerializeField]
    private float _timePeriod;
    [SerializeField]
    private float _distance;
    private Material _material;
    private Vector2 _offset;

    private void Start()
    {
        _material = GetComponent<MeshRenderer>().materials[1];
        _offset = new Vector2(Random.Range(-5f,5), 0);
        _material.SetTextureOffset("_MainTex",_offset);

        StartCoroutine(Switch());
    }

    private IEnumerator Switch()
    {
        yield return null;
        StartCoroutine(Light());

        yield return null;
    }

    private IEnumerator Light()
    {
        while (true)
        {
            transform.Translate(Vector3.right * Time.deltaTime * _distance);

            if (transform.localPosition.x > _distance)
            {
                transform.localPosition = new Vector3(0, transform.localPosition.y, transform.localPosition.z);
            }
            
            // PingPong swings from 0 up to _timePeriod and back, and Lerp clamps the result to
            // 0..1, so with _timePeriod 2 a phase of 1.5 gives an offset of 1.
            _material.SetTextureOffset("_MainTex", new Vector2(Mathf.Lerp(0, 1, Mathf.PingPong(Time.time - _offset.x, _timePeriod)), 0));

            yield return null;
        }
    }

    private void OnDisable()
    {
        StopAllCoroutines();
    }
}
