/*
 * Declares ProfileData_BAT6_Plus, a class with no fields or methods.
 */
using System.Windows;
using System.Windows.Controls;

namespace GalraZo
{
	public class ProfileData_BAT6_Plus
	{


	}
}
