using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using BraveRex.Data;
using BraveRex.Database;
using Xunit;

namespace BraveRex.Tests
{
    public class MaterialDatabaseTests
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        // A section goes into the project list at its place in comparer order, also for a
        // comparer that returns differences rather than -1, 0 and 1.
        [Fact]
        public void ProjectListInsertKeepsComparerOrder()
        {
            // A list without its selectors (they hold WPF views).
            var list = (SectionList)FormatterServices.GetUninitializedObject(typeof(SectionList));
            list.Items = new System.Collections.ObjectModel.ObservableCollection<Section>();
            foreach (int type in new[] { 10, 20, 30 }) list.Items.Add(new Section { Type = type });

            int index;
            Assert.True(list.Insert(new Section { Type = 15 }, Comparer<Section>.Create((x, y) => x.Type - y.Type), out index));
            Assert.Equal(new[] { 10, 15, 20, 30 }, list.Items.Select(x => x.Type));
        }

        // The dialog's own load of one material type from the shipped table (the constructor needs
        // the data folder and the WPF selectors, so the fields it would set are set here).
        [Fact]
        public void ShippedTableLoadsTheSelectedType()
        {
            var db = (MaterialDatabase)FormatterServices.GetUninitializedObject(typeof(MaterialDatabase));
            // A list without its selectors (they hold WPF views).
            var list = (MaterialList)FormatterServices.GetUninitializedObject(typeof(MaterialList));
            list.Items = new System.Collections.ObjectModel.ObservableCollection<Material>();
            typeof(MaterialDatabase).GetField("database", Private).SetValue(db, list);
            typeof(MaterialDatabase).GetField("selectedDatabase", Private).SetValue(db,
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Materials", "en-US", "Materials_Eurocode.db3"));
            typeof(MaterialDatabase).GetField("selectedType", Private).SetValue(db, Material.MaterialType.Concrete);

            Assert.True((bool)typeof(MaterialDatabase).GetMethod("DBConnect", Private).Invoke(db, null));
            Assert.Equal(4, list.Items.Count);
            Assert.All(list.Items, m => Assert.Equal(Material.MaterialType.Concrete, m.Type));
            Assert.All(list.Items, m => Assert.Equal((double)m.Young, (double)m.E_cm));
            Material c30 = list.Items.Single(m => m.Name == "C30/37");
            Assert.Equal("Eurocode", c30.Database);
            Assert.Equal(33e9, (double)c30.Young);
            Assert.Equal(30e6, (double)c30.Resistance);
            Assert.Equal(38e6, (double)c30.f_cm);
        }

        // Sections thicker than 0.04 get the reduced thick-plate maximum, thinner ones the stored one.
        [Fact]
        public void ThickSectionGetsTheThickMaximum()
        {
            var m = new Material { Database = "Eurocode", Name = "S355", Maximum = 510e6 };
            Assert.Equal(510e6, m.GetMaximum(new Section { ES = 0.01 }));
            Assert.Equal(m.GetThickMaximum(), m.GetMaximum(new Section { ES = 0.05 }));
            Assert.Equal(m.GetThickMaximum(), m.GetMaximum(0.05));
            Assert.NotEqual(510e6, m.GetThickMaximum());
        }

        // A catalogue row with no stored plastic moduli (0) gets them from the H-section formulas.
        [Fact]
        public void HSectionWithoutStoredModuliGetsThePlasticModuli()
        {
            var s = new Section { Type = 10, H = 200.0, B = 100.0, ES = 10.0, EA = 6.0, MSY = 0.0, MSZ = 0.0 };
            Assert.Equal(238600.0, (double)s.MSY, 6);
            Assert.Equal(51620.0, (double)s.MSZ, 6);
        }
    }
}
