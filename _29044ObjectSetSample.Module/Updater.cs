/*
 * Seeds demo data after a schema update. It creates 100 named Object_B and 100 named Object_C,
 * saves them, reads them back sorted by name, links five Object_A records to picked items, and
 * builds one FilterObject whose two sets use a criterion and an explicit selection.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Updating;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Layout;
using DevExpress.ExpressApp.Xpo;
using DevExpress.Xpo;

using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.Validation;
using DevExpress.ExpressApp.DC;
using Xafari.BC;
using Xafari.Editors;
using Xafari;
using Xafari.BC.Data;

namespace _29044ObjectSetSample.Module
{
	// For more typical usage scenarios, be sure to check out https://documentation.devexpress.com/eXpressAppFramework/clsDevExpressExpressAppUpdatingModuleUpdatertopic.aspx.
	public class Updater : ModuleUpdater
	{
		public Updater(IObjectSpace objectSpace, Version currentDBVersion) :
			base(objectSpace, currentDBVersion)
		{
		}
		public override void UpdateDatabaseAfterUpdateSchema()
		{
			base.UpdateDatabaseAfterUpdateSchema();

			// The guard stops seeding when any FilterObject already exists, so repeated updates do
			// not duplicate the data.
			if (ObjectSpace.GetObjects<FilterObject>().Count > 0)
				return;

			for (int i = 1; i <= 100; i++)
			{
				var obj = ObjectSpace.CreateObject<Object_B>();
				// The invariant culture gives names such as "7_Object_B" on every machine.
				obj.Name = i.ToString(System.Globalization.CultureInfo.InvariantCulture) + "_Object_B";
			}

			for (int i = 1; i <= 100; i++)
			{
				var obj = ObjectSpace.CreateObject<Object_C>();
				obj.Name = i.ToString(System.Globalization.CultureInfo.InvariantCulture) + "_Object_C";
			}

			// Commits the B and C objects before they are read back and linked.
			ObjectSpace.CommitChanges();

			// The sort compares text, not numbers, so a list index need not match the number in a
			// name.
			var object_B = ObjectSpace.GetObjects<Object_B>().OrderBy(a => a.Name).ToList();
			var object_C = ObjectSpace.GetObjects<Object_C>().OrderBy(a => a.Name).ToList();

			var ao1 = ObjectSpace.CreateObject<Object_A>();
			ao1.Name = "1_ApplyFilterObject";
			ao1.Object_B = object_B[0];
			ao1.Object_C = object_C[0];

			var ao2 = ObjectSpace.CreateObject<Object_A>();
			ao2.Name = "2_ApplyFilterObject";
			ao2.Object_B = object_B[0];
			ao2.Object_C = object_C[24];

			var ao3 = ObjectSpace.CreateObject<Object_A>();
			ao3.Name = "3_ApplyFilterObject";
			ao3.Object_B = object_B[14];
			ao3.Object_C = object_C[29];

			var ao4 = ObjectSpace.CreateObject<Object_A>();
			ao4.Name = "4_ApplyFilterObject";
			ao4.Object_B = object_B[79];
			ao4.Object_C = object_C[59];

			var ao5 = ObjectSpace.CreateObject<Object_A>();
			ao5.Name = "5_ApplyFilterObject";
			ao5.Object_B = object_B[0];
			ao5.Object_C = object_C[29];

			var fo = ObjectSpace.CreateObject<FilterObject>();
			fo.Name = "FilterObject";
			// Replaces the Guid.Empty key from the constructor with a fixed, known key.
			fo.Oid = new Guid("89BAFC65-28E6-480E-9424-07157D554093");

			// The criterion matches names beginning with "1": numbers 1, 10 to 19 and 100, which
			// is 12 of the 100 objects.
			fo.FilterObject_B.Criteria = CriteriaOperator.Parse("StartsWith([Name], '1')");
			fo.FilterObject_B.SelectionType = MultipleSelectionType.MultipleSelection;

			// Selects by an explicit list of three objects rather than by a criterion.
			fo.FilterObject_C.SetSelectedObject(new List<Object_C> { object_C[0], object_C[10], object_C[55] });
			fo.FilterObject_C.SelectionType = MultipleSelectionType.SingleSelection;

			// Saving the FilterObject runs its OnSaving, which updates the owner id of the sets.
			ObjectSpace.CommitChanges();
		}
		public override void UpdateDatabaseBeforeUpdateSchema() {
			base.UpdateDatabaseBeforeUpdateSchema();
        }
    }
}
