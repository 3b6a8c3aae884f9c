/*
 * Computes the four-digit checksum that CodeExploded.IsValid compares with a code's last
 * dash-separated part. The seed and time parts are joined and read as one hexadecimal number. The
 * license part supplies a divisor built from its first two character codes and the next two
 * decimal digits. The checksum is the first four digits of the fractional part of the quotient.
 */
using System;
using System.Collections;

using Library;


namespace License
{
    public class HashPartCalculator:AppComponent
    {
        public Logger _log;
        String seed;
        String time_hash; 
        String lic_hash;
        
        public HashPartCalculator(ArrayList subcalculators)
        {
            seed = ((AppComponent)subcalculators[0]).GetHash();
            time_hash = ((AppComponent)subcalculators[2]).GetHash();
            for (int i=4;i< subcalculators.Count; i++)
                lic_hash += ((AppComponent)subcalculators[i]).GetHash();

        }
        public HashPartCalculator(String code)
        {
            String[] subcodes = code.Split(Code.SEPARATOR.ToCharArray());
            // The fields are set only when the code has exactly four dash-separated parts.
            if (subcodes.Length == 4)
            {
                seed = subcodes[0];
                time_hash = subcodes[1];
                lic_hash = subcodes[2];
            }
        }
        public override string GetHash()
        {
            double ld;
            Int64 id;
            ld = Convert.ToInt64(seed + time_hash,16);
            if (lic_hash.Length < 3)
                return "";
            // Example: lic_hash "KL23" gives 23 + 'L'(76)*100 + 'K'(75)*10000 = 757623.
            id = Convert.ToInt32(lic_hash.Substring(2, 2));
            id += (Int32)(lic_hash[1])*100;
            id += (Int32)(lic_hash[0])*10000;

            Double res=ld / id;
            
            // Keeps four fractional digits; for example, res 12.34567 gives 3456, and a small
            // fraction such as 0.0012 formats as "0012".
            double dd = Math.Floor((res - Math.Floor(res)) * 10000);
            String res1 = String.Format("{0:0000}",dd).Replace(",",".");
            // Without a "." in res1, IndexOf returns -1, so this takes the first four characters.
            return res1.Substring(res1.IndexOf(".")+1,4);
        }
    }
}
