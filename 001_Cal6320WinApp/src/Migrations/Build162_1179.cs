/*
 * Entity Framework migration that makes the PulseCount1 and PulseCount2 columns of
 * dbo.PulseTestResults non-nullable double in Up and turns them back into non-nullable int in
 * Down.
 */
namespace Cal6320WinApp.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Build162_1179 : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.PulseTestResults", "PulseCount1", c => c.Double(nullable: false));
            AlterColumn("dbo.PulseTestResults", "PulseCount2", c => c.Double(nullable: false));
        }
        
        public override void Down()
        {
            // Reverts the columns in the reverse order of Up, so the last change is undone first.
            AlterColumn("dbo.PulseTestResults", "PulseCount2", c => c.Int(nullable: false));
            AlterColumn("dbo.PulseTestResults", "PulseCount1", c => c.Int(nullable: false));
        }
    }
}
