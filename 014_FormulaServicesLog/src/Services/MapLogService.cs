/*
 * Sends start, end, install and custom events to an IMapLogger, converting plain dictionaries into
 * the logger's property collections. Every string property set also carries the machine id, which
 * is read from the registry once at construction. SetMapLogger swaps the logger and disposes the
 * previous one. User info set before a swap is not copied to the new logger.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Core.Helpers;
using Formula.Infrastructure.MapLogging;
using Formula.Infrastructure.MapLogging.Models;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Extensions;
using Formula.Services.Log.Models;

namespace Formula.Services.Log.Services
{
	public class MapLogService : ILogService
	{
		private string _machineId;

		public IMapLogger MapLogger { get; private set; }

		public LogType LogType => LogType.Map;

		public void Flush()
		{
		}

		public void FlushWithSleep()
		{
		}

		public void Dispose()
		{
			// MapLogger is non-null after construction, because the constructor calls
			// SetMapLogger, which throws on null.
			MapLogger.Dispose();
		}

		public void SetUserInfo(string userId, string accountCountry)
		{
			if (MapLogger != null)
			{
				MapLogger.UserId = userId;
				MapLogger.AccountCountry = accountCountry;
			}
		}

		public MapLogService(IMapLogger mapLogger)
		{
			SetMapLogger(mapLogger);
			_machineId = RegistryHelper.GetMachineId(delegate
			{
				_machineId = Guid.Empty.ToString("B");
			});
		}

		public void SetMapLogger(IMapLogger mapLogger)
		{
			MapLogger?.Dispose();
			MapLogger = mapLogger ?? throw new ArgumentNullException("mapLogger");
		}

		public void WriteStart(IDictionary<string, string> strProps = null, IDictionary<string, int> numProps = null)
		{
			// The write methods wait in different ways. WriteStart and WriteCustom start the write
			// and return, WriteEnd awaits it inside an async void, and WriteInstall blocks with
			// Wait until it finishes.
			MapLogger.WriteStartAsync(CreateMapUserStringProps(strProps), CreateMapUserNumberProps(numProps));
		}

		public async void WriteEnd(IDictionary<string, string> strProps = null, IDictionary<string, int> numProps = null)
		{
			Task task = MapLogger.WriteEndAsync(CreateMapUserStringProps(strProps), CreateMapUserNumberProps(numProps));
			await task.ConfigureAwait(continueOnCapturedContext: false);
		}

		public void WriteInstall(IDictionary<string, string> strProps = null, IDictionary<string, int> numProps = null)
		{
			MapLogger.WriteInstallAsync(CreateMapUserStringProps(strProps), CreateMapUserNumberProps(numProps)).Wait();
		}

		public void WriteCustom(MapCategory mapCategory, MapCustomName mapCustomName, IDictionary<string, string> strProps = null, IDictionary<string, int> numProps = null, MapCustomParams mapCustomParams = null, string pushId = null, string appGroupCode = null)
		{
			// The name string depends on pushId, and the category uses its own string form. The
			// four params are copied only when mapCustomParams is given.
			MapCustomDetail mapCustomDetail = new MapCustomDetail(mapCustomName.ToNameString(pushId), mapCategory.ToCategoryString());
			if (mapCustomParams != null)
			{
				mapCustomDetail.Param1 = mapCustomParams.Param1;
				mapCustomDetail.Param2 = mapCustomParams.Param2;
				mapCustomDetail.Param3 = mapCustomParams.Param3;
				mapCustomDetail.Param4 = mapCustomParams.Param4;
			}
			MapLogger.WriteCustomAsync(mapCustomDetail, CreateMapUserStringProps(strProps), CreateMapUserNumberProps(numProps), appGroupCode);
		}

		private MapUserStringProps CreateMapUserStringProps(IDictionary<string, string> strProps)
		{
			MapUserStringProps mapUserStringProps = new MapUserStringProps();
			if (strProps != null)
			{
				foreach (KeyValuePair<string, string> strProp in strProps)
				{
					mapUserStringProps.Add(strProp.Key, strProp.Value);
				}
			}
			// MachineId is added after the caller's entries, so when strProps is null the result
			// holds only MachineId.
			mapUserStringProps.Add("MachineId", _machineId);
			return mapUserStringProps;
		}

		private MapUserNumberProps CreateMapUserNumberProps(IDictionary<string, int> numProps)
		{
			// Unlike the string props, the number props stay null when none are given instead of
			// becoming an empty collection.
			MapUserNumberProps mapUserNumberProps = null;
			if (numProps != null)
			{
				mapUserNumberProps = new MapUserNumberProps();
				foreach (KeyValuePair<string, int> numProp in numProps)
				{
					mapUserNumberProps.Add(numProp.Key, numProp.Value);
				}
			}
			return mapUserNumberProps;
		}
	}
}
