/*
 * Runs as a file-based program against the library project; the two devices go in before any
 * logging call because the calls that pass true log the shared selection.
 */
#:project ../src/DeviceLog.csproj
// Plays the library's caller: fills the shared selection, calls each job once and prints the log.
using DeviceLogHelper;
using ProtocalLibComomon;
using Singleton;
using SI.ControllerMode.Equipment;

var selection = NormalSingleton<SelectedEquipmentManager>.Instance.SelectedEquipmentList;
selection.Add(new Device { IpAddress = "127.0.0.1", OutputId = 1, Index = 0 });
selection.Add(new Device { IpAddress = "127.0.0.1", OutputId = 2, Index = 1 });

DeviceLog.LogDevices(true, null);
DeviceLog.LogDevice(true, null);
DeviceLog.LogDevice(false, null);
DeviceLog.LogResult(new PackageReadResult { State = PackageResult.Success });

// Rebuilds the path LogHelper.WriteLog writes to: the Log folder under the base directory, with
// the file named by today's date.
string log = Path.Combine(AppContext.BaseDirectory, "Log", $"{DateTime.Now:yyyy-MM-dd}.log");
Console.WriteLine(log);
foreach (string line in File.ReadLines(log).TakeLast(4))
{
    Console.WriteLine(line);
}

class Device : AbstractEquipment { }
