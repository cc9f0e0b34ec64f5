/*
 * Bundles a list of cats with a timestamp, set to DateTime.Now by the list constructor.
 */
using System;
using System.Collections.Generic;

public class CatSerializer {

    public CatSerializer() { }

    public CatSerializer(List<Cat> cats) {
        catData = cats;
        appPauseTime = DateTime.Now;
    }

	public List<Cat> catData { get; set; }

    public DateTime appPauseTime { get; set; }
}
