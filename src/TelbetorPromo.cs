/*
 * Shows the promotion only on the first request, since showCount becomes 1 and later calls return
 * early; Show calls a static Java method through Unity's Android bridge.
 */
using UnityEngine;

public class TelbetorPromo 
{
	static int showCount = 0;

    public static void RequestTelbetorPromo()
    {
		if(showCount != 0)
			return;
		
		showCount++;
		TelbetorPromotionAndroid.Show();
    }
}

internal class TelbetorPromotionAndroid
{
    public static void Show()
    {
        using (var javaClass = new AndroidJavaClass("com.telbetor.promotion.Unity3d.Unity3dHelper"))
        {
            javaClass.CallStatic("showPromotion");
        }
    }
}
