using UnityEngine;
using System.Collections;

// A notificaton is the package sent out when the notificaiton is posted (sent).
public class clNotification
{
    public Component pSender;		// object sending the notification
    public string pName;				// identifier
    public Hashtable pData;	// notification related data (if any)

    public clNotification(Component aSender, string aName)
    {
        pSender = aSender;
        pName = aName;
    }

    public clNotification(Component aSender, string aName, Hashtable aData)
    {
        pSender = aSender;
        pName = aName;
        pData = aData;
    }
}
