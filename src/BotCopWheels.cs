using UnityEngine;

/// <summary>
/// The bot cop's wheels. OnBcameVisibleSetActive enables it only while the bot cop is on screen.
/// </summary>
public class BotCopWheels : MonoBehaviour
{
}
