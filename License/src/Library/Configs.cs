/*
 * A list of Config sections. Get returns a new list of those whose Name equals header ignoring
 * case; the list may be empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Library { 
public class Configs:List<Config>
{
    public Configs()
    {

    }
    public Configs(List<Config> cfgs)
    {
        foreach (Config cfg in cfgs)
            Add(cfg);
    }
    public Configs Get(String header)
    {
        return new Configs
            (this.Where(m => String.Compare(m.Name, header, true)==0).ToList());
    }
}
}
