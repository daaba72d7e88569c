/*
 * Once another script sets the shared static isTextActive flag, this reveals the Text's starting
 * string one character at a time, each time more than charPerSecond seconds have passed. Start
 * stores the string and empties the label. A 4-character word needs 5 ticks, the first of which
 * shows nothing.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayText : MonoBehaviour
{
    //文字速度
    public float charPerSecond = 0.2f;
    //存储文字组件
    Text text;

    //同字符的索引
    int charIndex = 0;

    //文字是否激活
    public static bool isTextActive;

    //计时器
    float timer = 0;

    //文本的字符
    string word;
    void Start()
    {
        //获取文字组件的文本
        text = gameObject.GetComponent<Text>();
        word = text.text;
        text.text = null;
        isTextActive = false;

    }

    void Update()
    {
        if (isTextActive)
        {
            if (charIndex <= word.Length)
            {
                timer += Time.deltaTime;//加上上一次更新到这一次更新消耗的时间
                if (timer > charPerSecond)
                {
                    timer = 0;
                    text.text = word.Substring(0, charIndex);
                    charIndex++;

                }
            }


        }

    }

}
