/*
 * Reads the image named by the first argument, after passing an optional second argument to RegMe,
 * then prints each barcode's type, value and two corner points.
 */
using System;
using CyraNo;

class Program
{
    static void Main(string[] args)
    {
        ZenmeroBarcodeReader reader = new ZenmeroBarcodeReader();
        if (args.Length > 1)
            reader.RegMe(args[1]);
        reader.ReadBarcodes(args[0]);
        for (int i = 0; i < reader.GetCount(); i++)
            Console.WriteLine("{0} {1} {2},{3} {4},{5}", reader.GetBarcodeType(i), reader.GetBarcodeValue(i),
                reader.GetBarcodeLeft(i), reader.GetBarcodeTop(i), reader.GetBarcodeRight(i), reader.GetBarcodeBottom(i));
    }
}
