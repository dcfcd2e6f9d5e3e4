/*
 * Drives forms from tests: reads their private fields, calls their private methods and answers
 * dialogs once the test thread's message loop shows them.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests;

internal static class Ui
{
	private const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

	public static T Field<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, Members).GetValue(owner);
	}

	public static object Call(object owner, string name, params object[] args)
	{
		return owner.GetType().GetMethod(name, Members).Invoke(owner, args);
	}

	public static void OnOpen(Func<Form, bool> match, Action<Form> act)
	{
		var timer = new Timer { Interval = 100 };
		timer.Tick += (sender, e) =>
		{
			Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
			if (form == null) return;
			timer.Dispose();
			act(form);
		};
		timer.Start();
	}

	public static void Answer(DialogResult result)
	{
		OnOpen(form => form.GetType().Name == "MessageBoxForm", form => form.DialogResult = result);
	}
}
