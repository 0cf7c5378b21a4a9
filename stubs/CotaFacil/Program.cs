// Stand-in for the CotaFácil online quotation platform: starts CotaFacilServer on 127.0.0.1.
using System;
using System.Threading;

namespace CotaFacil
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 7)
            {
                Console.Error.WriteLine("uso: CotaFacil.exe <porta> <chave> <iv> <token> <idEmpresa> <email> <senha>");
                return 1;
            }

            var server = new CotaFacilServer(int.Parse(args[0]), args[1], args[2], args[3], args[4], args[5], args[6]);
            server.Start();
            Console.WriteLine($"CotaFácil (substituto) em {server.Url}");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
