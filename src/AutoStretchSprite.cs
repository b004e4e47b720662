/*
 * Scales this object's sprite to fill the main orthographic camera's view, at Start and, while
 * ExecuteOnUpdate is set, on every physics step. Resize compares the sprite's bounds with the
 * visible world size, then writes either per-axis factors or one shared factor to localScale.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class AutoStretchSprite : MonoBehaviour
{
    public bool KeepAspectRatio = true;//是否維持圖片比例
    public bool ExecuteOnUpdate = true;//是否在update時重新縮放

    void Start()
    {
        Resize(KeepAspectRatio);

    }

    void FixedUpdate()
    {
        if (ExecuteOnUpdate)
        {
            Resize(KeepAspectRatio);
        }
    }

    void Resize(bool keepAspect = false)
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();

        //這行會讓選單裡scale數值歸零，所以起始scale值由此開始 
        transform.localScale = new Vector3(1, 1, 1);

        float spriteWidth = spriteRenderer.sprite.bounds.size.x;
        float spriteHeight = spriteRenderer.sprite.bounds.size.y;


        // Visible height is twice orthographicSize, and width follows the screen aspect: size 5 on
        // a 1080x1920 screen gives 10 by 5.625.
        float worldScreenHeight = Camera.main.orthographicSize * 2;
        float worldScreenWidth = (worldScreenHeight / Screen.height) * Screen.width;


        Vector3 modifyScale = new Vector3(1, 1, 1);//修改scale的暫存值

        if (keepAspect)
        {
            // Takes the larger factor so the sprite covers both axes; a 4x8 sprite there gets
            // 1.406 rather than 1.25 and overflows vertically.
            if (worldScreenWidth / spriteWidth > worldScreenHeight / spriteHeight)
            {
                modifyScale.x = worldScreenWidth / spriteWidth;
                modifyScale.y = modifyScale.x;
            }
            else
            {
                modifyScale.y = worldScreenHeight / spriteHeight;
                modifyScale.x = modifyScale.y;
            }
        }
        else
        {
            modifyScale.x = worldScreenWidth / spriteWidth;
            modifyScale.y = worldScreenHeight / spriteHeight;
        }
        transform.localScale = modifyScale;
    }
}
