/*
 * Tests ServiceProvider's static registry: the argument checks in AddService, a replaced type
 * keeping its first place in Initialize, and GetService returning null or throwing by safe mode.
 * The registry is process-wide, so RecordingService entries added here stay for later tests.
 * TearDown leaves safe mode off.
 */
using System;
using System.Collections;

using NUnit.Framework;

using FreeForm.Core.ApplicationModel;
using FreeForm.Core.Services;

namespace FreeForm.Tests
{
	/// <summary>
	/// These interfaces serve only as registry keys; INeverLoadedService is never added.
	/// </summary>
	public interface IFirstService { }
	public interface ISecondService { }
	public interface INeverLoadedService { }

	/// <summary>
	/// Records the order in which ServiceProvider initializes it.
	/// </summary>
	public class RecordingService : Service, IFirstService, ISecondService
	{
		/// <summary>
		/// The list is static so all instances record into one order; it is cleared right before
		/// the Initialize being checked.
		/// </summary>
		public static ArrayList Initialized = new ArrayList();
		private string _name;

		public RecordingService(string name)
		{
			_name = name;
		}

		public override void Initialize()
		{
			base.Initialize();
			Initialized.Add(_name);
		}
	}

	[TestFixture]
	public class ServiceProviderTests
	{
		[TearDown]
		public void LeaveSafeMode()
		{
			ServiceProvider.Initialize(false);
		}

		[Test]
		public void AddServiceRefusesNullAndAnInstanceOfAnotherType()
		{
			Assert.Throws<ArgumentNullException>(() => ServiceProvider.AddService(null, new RecordingService("a")));
			Assert.Throws<ArgumentNullException>(() => ServiceProvider.AddService(typeof(IFirstService), null));
			// RecordingService does not implement IStreamService, so AddService refuses it and the
			// StreamService from the static constructor stays registered.
			Assert.Throws<ServiceProviderException>(
				() => ServiceProvider.AddService(typeof(IStreamService), new RecordingService("a")));
			Assert.IsNotNull(ServiceProvider.GetService(typeof(IStreamService)));
		}

		[Test]
		public void AddingATypeAgainReplacesItButKeepsItsInitializeOrder()
		{
			RecordingService replacement = new RecordingService("first again");
			ServiceProvider.AddService(typeof(IFirstService), new RecordingService("first"));
			ServiceProvider.AddService(typeof(ISecondService), new RecordingService("second"));
			// Adding IFirstService again replaces its instance but keeps its place in the
			// initialize order.
			ServiceProvider.AddService(typeof(IFirstService), replacement);

			// Earlier Initialize calls in other tests also add names, so the list is cleared just
			// before this one.
			RecordingService.Initialized.Clear();
			ServiceProvider.Initialize(false);

			Assert.AreSame(replacement, ServiceProvider.GetService(typeof(IFirstService)));
			// The replacement runs in the first slot, and the original first instance no longer
			// runs.
			Assert.AreEqual(new string[] { "first again", "second" }, RecordingService.Initialized.ToArray());
		}

		[Test]
		public void AMissingServiceIsNullOutsideSafeModeAndThrowsInIt()
		{
			ServiceProvider.Initialize(false);
			Assert.IsNull(ServiceProvider.GetService(typeof(INeverLoadedService)));

			ServiceProvider.Initialize(true);
			Assert.Throws<SafeModeException>(() => ServiceProvider.GetService(typeof(INeverLoadedService)));
			// Registered services still resolve in safe mode.
			Assert.IsNotNull(ServiceProvider.GetService(typeof(IStreamService)));
		}
	}
}
