/*
 * A Zenject MonoInstaller subclass that adds no bindings or members of its own.
 */
using Zenject;

namespace Installers
{
	public class TestInstaller : MonoInstaller
	{
	}
}
