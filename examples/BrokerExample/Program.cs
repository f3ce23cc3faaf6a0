/*
 * Reads a prescription file and a drug item file, passes them with a service id and password to
 * EvdevioSvcBroker.RequestEvdevioService, and prints the string it returns. Each argument that is
 * left out falls back to a built-in default.
 */
using System;
using System.IO;

// Usage: mono BrokerExample.exe [prescription.json] [drugItems.json] [serviceId] [password]
class Program
{
    static void Main(string[] args)
    {
        string prescription = File.ReadAllText(args.Length > 0 ? args[0] : "prescription.json");
        string drugItems = File.ReadAllText(args.Length > 1 ? args[1] : "drugItems.json");
        Evdevio.EvdevioSvcBroker broker = new Evdevio.EvdevioSvcBroker();
        Console.WriteLine(broker.RequestEvdevioService(args.Length > 2 ? args[2] : "1001", args.Length > 3 ? args[3] : "pharm#2024", prescription, drugItems));
    }
}
