/*
 * Declares ProfileData_BAT6_Plus, a class with no fields or methods.
 */
using Subro.Controls;
using System.Windows;
using System.Windows.Controls;
using Venus = Mainstream.Venus;

namespace GalraZo
{
	public class ProfileData_BAT6_Plus
	{


	}
}
