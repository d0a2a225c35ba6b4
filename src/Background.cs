using UnityEngine;

public class Background : MonoBehaviour
{
    //Скорость прокручивания текстуры
    public float speed = 0.4f;
    void Update()
    {
        //Получить обязательный компонент и задать сдвиг смещения
        float v = Mathf.Repeat(Time.time * speed, 1);
        Vector2 offset = new Vector2(0, v);
        GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", offset);
    }
}
