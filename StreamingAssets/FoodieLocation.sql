-- python3 -c "import sqlite3,os;os.path.exists('FoodieLocation.db') and os.remove('FoodieLocation.db');c=sqlite3.connect('FoodieLocation.db');c.executescript(open('FoodieLocation.sql',encoding='utf-8').read());c.close()"
-- Config database (made by the line above, run in this folder), read into memory by Global.InitLocalDB. Rows are plain, made up for this project.
-- Formats: Price/Cost "coin,rmb"; ShootPosX and FlyItem/GameReward Pos "x,y"; UIDisplay comma floats;
-- level MonsterOrder "name*count@...", Pos/InitTime/Warning "@" lists, one per monster; BalloonOrder
-- "name*count,..."; infinite MonsterOrder "name*weight*max@..."; "null" means none.
PRAGMA page_size=1024;
CREATE TABLE Weapon(ID INT,Name TEXT,Image TEXT,Price TEXT,Note TEXT,Crit REAL,Interval REAL,Att INT,Bullet TEXT,BulletSpeed REAL,BulletSpecial TEXT,BulletSpecialCD INT,Region TEXT,Sound TEXT,Anim TEXT,Idle TEXT,Continuous INT,BulletCount INT,MaxLevel INT,SkeletonData TEXT,ReloadAnim TEXT,ShootPosX TEXT,ReloadSound TEXT,FlyWeapon TEXT,Slot TEXT,BulletMoney INT,AtlasAsset INT,DropBullet INT,OffsetBullet INT,FireBullet INT,WeaponType TEXT,UnLockLevel INT,UIDisplay TEXT);
-- Columns that differ are listed; art names follow the id (w1 ...), the rest is shared.
WITH w(ID,Name,Price,Crit,Interval,Att,Bullet,BulletSpecial,BulletSpecialCD,Continuous,BulletCount,WeaponType,UnLockLevel,UIDisplay) AS (VALUES
(1,'Pea Gun','0,0',0.05,0.3,10,'shoot','0',0,1,9999,'穿透性伤害',0,'2,4,6,2,4,6,3,5,7'),
(2,'Twin Gun','800,0',0.05,0.25,12,'Bullet04','0',0,1,300,'穿透性伤害',2,'3,5,7,3,5,7,3,5,7'),
(3,'Cannon','1500,0',0.1,0.8,30,'pao01','bomb06',5,0,100,'爆炸性伤害',3,'6,8,9,2,3,4,2,3,4'),
(4,'Water Gun','0,20',0.05,0.2,8,'WaterStorm','WaterStorm2',6,1,200,'范围伤害',4,'3,4,5,5,6,7,4,5,6'),
(5,'Bow','2000,0',0.15,0.5,18,'TraceBow','0',0,0,150,'穿透性伤害',5,'4,6,8,3,4,5,4,6,8'),
(6,'Sickle','0,30',0.1,0.6,20,'sickle01','0',0,0,120,'范围伤害',6,'5,6,7,3,4,5,4,5,6'),
(7,'Dragon Gun','0,60',0.1,0.4,25,'dragon01','dragon02',8,1,200,'范围伤害',8,'6,7,8,4,5,6,5,6,7'),
(8,'Thunder Gun','0,150',0.2,0.4,35,'ThunderBullet','ThunderBullet',10,1,200,'穿透性伤害',10,'7,8,9,5,6,7,6,7,8'))
INSERT INTO Weapon SELECT ID,Name,'w'||ID,Price,Name,Crit,Interval,Att,Bullet,12,BulletSpecial,BulletSpecialCD,'w'||ID,'shoot','shoot','idle',Continuous,BulletCount,3,'w'||ID,
CASE ID WHEN 1 THEN '0' ELSE 'reload' END,'1.2,0.4','reload',CASE ID WHEN 8 THEN 'thunder' ELSE '0' END,'weapon',10,1,0,0,1,WeaponType,UnLockLevel,UIDisplay FROM w;
CREATE TABLE WeaponUpdate(ID INT,Level INT,Att INT,Crit REAL,Interval REAL,CostGold INT,CostJewel INT,BulletCount INT);
-- Levels 1-3 of each weapon, id 4000+weapon id; a row holds the cost of the next level: 1 to 2 costs coins, 2 to 3 gems.
WITH RECURSIVE lv(n) AS (SELECT 1 UNION ALL SELECT n+1 FROM lv WHERE n<3) INSERT INTO WeaponUpdate SELECT 4000+ID,n,Att+(n-1)*4,Crit+(n-1)*0.01,Interval-(n-1)*0.02,(n=1)*500*ID,(n=2)*10*ID,BulletCount+(n-1)*10*(BulletCount<1000) FROM Weapon,lv;
CREATE TABLE Role(ID INT,Price TEXT,Name TEXT,Hp INT,FlyWeapon TEXT,Image TEXT,Note TEXT,Note2 TEXT,MaxLevel INT,SkillID TEXT,Att INT,BulletCount INT,BulletSpecial TEXT,Bullet TEXT,BulletSpeed INT,Interval REAL,Crital INT,ReloadAnim TEXT,shootSound TEXT);
INSERT INTO Role VALUES
(1,'0,0','Piggy',100,'0','r1','Sturdy','More hp',3,'1',10,1,'0','shoot',12,0.3,5,'reload','shoot'),
(2,'0,50','Lamb',90,'0','r2','Lucky','More coins',3,'2',10,1,'0','shoot',12,0.3,5,'reload','shoot'),
(3,'0,100','Panda',120,'0','r3','Sharp','More crits',3,'3',12,1,'0','shoot',12,0.3,10,'reload','shoot'),
(4,'0,150','Monkey',100,'thunder','r4','Tough','More defence',3,'4',12,1,'0','shoot',14,0.25,5,'reload','shoot'),
(5,'0,300','Bull',150,'0','r5','Strong','More attack',3,'5',15,1,'0','shoot',12,0.3,5,'reload','shoot');
CREATE TABLE RoleUpDate(ID INT,Level INT,HP INT,CostGold INT,CostJewel INT,AddCoin INT,Crital INT,Def INT);
-- Levels 1-3 of each role, id 201000+role id; a row holds the cost of the next level.
WITH RECURSIVE lv(n) AS (SELECT 1 UNION ALL SELECT n+1 FROM lv WHERE n<3) INSERT INTO RoleUpDate SELECT 201000+ID,n,Hp+(n-1)*20,(n=1)*1000*ID,(n=2)*10*ID,n-1,Crital+n-1,n FROM Role,lv;
CREATE TABLE RoleSkill(ID INT,Name TEXT,Image TEXT,FollowLevel INT,SkillPower REAL,SkillPowerUpdate TEXT,BuffTime REAL,BuffTimeUpdate TEXT,ChineseName TEXT,CD INT);
INSERT INTO RoleSkill VALUES
(1,'hp','s1',1,0.1,'0.1,0.12,0.14',0,'0','Hp up',0),(2,'coin','s2',1,0.1,'0.1,0.12,0.14',0,'0','Coin up',0),
(3,'crit','s3',1,0.1,'0.1,0.12,0.14',0,'0','Crit up',0),(4,'def','s4',1,0.1,'0.1,0.12,0.14',0,'0','Defence up',0),
(5,'att','s5',1,0.1,'0.1,0.12,0.14',5,'5,6,7','Attack up',20);
CREATE TABLE Pet(ID INT,Price TEXT,Name TEXT,bullet TEXT,Note TEXT,UIDisplay TEXT,MaxLevel INT);
INSERT INTO Pet VALUES
(1,'3000,0','Chick','danke','Adds hp','2,3,4,5,6,3,4,5,6,7',3),(2,'0,30','Kitten','danke','Adds coins','2,3,4,5,6,3,4,5,6,7',3),
(3,'0,60','Puppy','danke','Adds crits','3,4,5,6,7,3,4,5,6,7',3),(4,'0,90','Duckling','danke','Adds attack','3,4,5,6,7,4,5,6,7,8',3),
(5,'0,120','Turtle','danke','Adds defence','4,5,6,7,8,4,5,6,7,8',3);
CREATE TABLE PetUpDate(Id INT,Level INT,Att INT,HpAddPercent REAL,CritAddPercent REAL,DefAddPercent REAL,CoinAddPercent REAL,AttAddPercent REAL,Cost TEXT,Interval REAL);
-- Levels 1-3 of each pet, id 301000+pet id, with the bonus of its kind (FoodieLocation.getPetUpAllInfo); a row holds the cost of the next level.
WITH RECURSIVE lv(n) AS (SELECT 1 UNION ALL SELECT n+1 FROM lv WHERE n<3) INSERT INTO PetUpDate SELECT 301000+ID,n,4+ID+n*2,(ID IN (1,3,5))*0.03*n,(ID=3)*0.03*n,(ID=5)*0.03*n,(ID IN (2,4))*0.03*n,(ID=4)*0.03*n,((n=1)*1000)||','||((n=2)*20),1.6-n*0.1 FROM Pet,lv;
CREATE TABLE Mount(ID INT,Price TEXT,Name TEXT,Note TEXT,UIDisplay TEXT,MaxLevel INT,SkillTime INT);
INSERT INTO Mount VALUES
(1,'5000,0','Cloud','More coins','1,2,3',3,10),(2,'0,40','Scooter','Faster','1,2,3',3,10),(3,'0,80','Pony','Jumps','1,2,3',3,12),
(4,'0,80','Ostrich','Jumps','1,2,3',3,12),(5,'0,160','Rocket','Flies','1,2,3',3,15);
CREATE TABLE MountUpDate(id INT,level INT,cost TEXT,coinAddPercent REAL,scoreAddPercent REAL);
-- Levels 1-3 of each mount, id 301000+mount id; a row holds the cost of the next level.
WITH RECURSIVE lv(n) AS (SELECT 1 UNION ALL SELECT n+1 FROM lv WHERE n<3) INSERT INTO MountUpDate SELECT 301000+ID,n,((n=1)*1000)||','||((n=2)*20),0.03*n,0.03*n FROM Mount,lv;
CREATE TABLE ShipInfo(Level INT,Hp INT,HpRecover REAL,Att INT,Interval REAL,Bullet TEXT,Cost TEXT);
INSERT INTO ShipInfo VALUES (1,200,1,10,0.5,'pao02','0,0'),(2,260,1.5,14,0.45,'pao02','2000,0'),(3,320,2,18,0.4,'pao03','0,30');
CREATE TABLE Monster(ID INT,Name TEXT,Image TEXT,Hp INT,Att INT,Speed REAL,BalloonSpeed REAL,PointValue INT,Bullet TEXT,HitSound TEXT,Balloon TEXT,ChineseName TEXT,Jump INT,BalloonScale REAL,Gold TEXT,AttAnim TEXT);
INSERT INTO Monster VALUES
(1,'monster_wolf01','m1',20,5,1.1,1,100,'Rock','hit','Balloon_red','Grey wolf',0,1,'2,5','att'),
(2,'monster_wolf02','m2',30,6,1.2,1,150,'Rock','hit','Balloon_blue','Brown wolf',1,1,'3,6','att'),
(3,'boss_dragon01','m3',500,10,0.8,0.8,1000,'dragon01','hit','Balloon_red','Dragon',0,1.5,'20,40','att'),
(4,'monster_ship01','m4',40,6,1,1,200,'bomb01','hit','Balloon_red','Ship captain',0,1,'3,6','attack'),
(5,'monster_ship02','m5',300,8,0.8,0.8,600,'pao03','hit','Balloon_red','Twin airship',0,1,'10,20','attack'),
(6,'monster_ship03','m6',200,8,0.8,0.8,500,'pao02','hit','Balloon_red','Airship',0,1,'8,16','attack'),
(7,'boss_airship01','m7',600,10,0.6,0.8,1200,'pao01','hit','Balloon_red','Sky fortress',0,1.5,'20,40','attack'),
(8,'monster_captain02','m8',40,6,1,1,200,'bomb01','hit','Balloon_red','Airship captain',0,1,'3,6','attack'),
(9,'monster_wolf04','m9',30,5,1,1,150,'call','hit','Balloon_red','Caller wolf',0,1,'3,6','attack'),
(10,'monster_wolf05','m10',20,4,1.2,1,100,'beam01','hit','Balloon_red','Beam wolf',0,1,'2,5','attack');
CREATE TABLE MonsterUpdate(ID INT,Level INT,Name TEXT,Hp INT,Att INT,Def INT,Speed REAL,BalloonSpeed REAL,Energy INT);
-- Levels 1-10 of each monster.
WITH RECURSIVE lv(n) AS (SELECT 1 UNION ALL SELECT n+1 FROM lv WHERE n<10) INSERT INTO MonsterUpdate SELECT (ID-1)*10+n,n,Name,Hp+(n-1)*Hp/4,Att+n-1,n/3,Speed+n*0.05,BalloonSpeed,1+n/4 FROM Monster,lv;
CREATE TABLE MonsterSkill(Monster TEXT,SkillName TEXT,Att REAL,Cd REAL);
INSERT INTO MonsterSkill VALUES ('boss_dragon01','fire',15,5),('boss_dragon01','rush',20,8),('monster_ship01','bomb01',6,4),
('monster_ship02','pao03',8,4),('monster_ship02','pao04',12,10),('monster_ship03','pao02',8,4),('boss_airship01','pao01',10,6),('monster_wolf04','call',0,10);
CREATE TABLE Balloon(ID INT,Name TEXT,Hp INT,ChineseName TEXT,poAnim TEXT,flyAnim TEXT,PointValue INT,poSound TEXT,hitAnim TEXT,idleAnim TEXT,Combo INT,FollowLevel INT);
INSERT INTO Balloon VALUES
(1,'Balloon_red',1,'Red balloon','po','fly',10,'po','hit','idle',1,0),(2,'Balloon_blue',2,'Blue balloon','po','fly',20,'po','hit','idle',1,0),
(3,'Balloon_bomb01',1,'Bomb balloon','po','fly',30,'boom','hit','idle',0,1),(4,'Balloon_purple',3,'Purple balloon','po','fly',30,'po','hit','idle',1,0),
(5,'Balloon_ship',10,'Ship balloon','po','fly',50,'po','hit','idle',0,0);
CREATE TABLE Level(ID INT,Scene INT,MonsterTotal INT,ClearCondition TEXT,MonsterOrder TEXT,MonsterLevel TEXT,BoomCount INT,Pos TEXT,Warning TEXT,FirstSecond TEXT,InitTime TEXT,Type TEXT,Mission2 INT,Mission3 INT,Target2 INT,Target3 INT,BalloonInterval REAL,BalloonOrder TEXT,BalloonAssign TEXT,GameReward INT,Obstacle TEXT,LeadWeapon INT,PropWeapon INT,TimeEnergy TEXT,MonsterEnergy TEXT,ItemsSell TEXT);
INSERT INTO Level VALUES
(1,1,3,'ALL','monster_wolf01*3','1',0,'1@3@5','3','2','2@4@6','Down',1,2,3,500,3,'Balloon_red*3','null',1,'null',0,0,'null','null','1,3'),
(2,1,4,'ALL','monster_wolf01*2@monster_wolf02*2','1',1,'2@4@3@5','3','2','2@4@6@8','Down',2,3,4,800,3,'Balloon_red*2,Balloon_blue*2','1*Balloon_bomb01',1,'null',2,0,'10*1','null','1,3'),
(3,2,4,'ALL','monster_wolf02*4','2',1,'1@2@4@6','2@4','2','2@3@5@7','Up',1,3,4,1000,2.5,'Balloon_blue*4','null',1,'null',0,3,'null','2*1','1,3'),
(4,2,5,'ALL','monster_wolf01*2@monster_wolf02*3','2',1,'1@3@5@2@4','3','2','2@4@6@8@10','Down',3,1,1200,5,2.5,'Balloon_red*4,Balloon_bomb01*1','null',2,'null',0,0,'8*1','null','1,3'),
(5,3,1,'BOSS','boss_dragon01*1','1',2,'4','1','2','3','Boss',2,3,2,5,3,'Balloon_red*2','null',2,'1',0,0,'null','null','1,3'),
(6,2,5,'ALL','monster_wolf01*3@monster_wolf02*2','2',1,'1@3@5@2@6','3','2','2@4@6@8@10','Up',1,2,5,1500,2.5,'Balloon_red*3,Balloon_blue*2','null',1,'null',0,0,'null','null','1,3'),
(7,2,6,'ALL','monster_wolf02*6','2',1,'2@4@6@1@3@5','3','2','2@3@5@6@8@9','Down',1,3,6,1000,2.5,'Balloon_blue*4,Balloon_red*2','null',2,'null',0,0,'12*1','null','1,3'),
(8,3,6,'ALL','monster_wolf01*3@monster_wolf02*3','3',1,'1@2@3@5@6@7','2@4','2','2@4@5@7@9@11','Down',2,1,1800,6,2.5,'Balloon_red*3,Balloon_blue*3','null',1,'null',0,0,'null','4*1','1,3'),
(9,3,6,'ALL','monster_wolf02*4@monster_wolf01*2','3',2,'2@3@4@5@6@7','3','2','2@3@4@6@8@10','Up',1,3,6,1000,2,'Balloon_red*2,Balloon_blue*4','null',2,'null',0,0,'10*1','null','1,3'),
(10,4,1,'BOSS','monster_ship03*1','3',1,'4','1','2','3','Boss',1,3,1,1000,3,'Balloon_red*2','null',2,'null',0,0,'null','null','1,3'),
(11,1,6,'ALL','monster_wolf01*4@monster_wolf02*2','3',1,'1@2@4@5@6@3','3','2','2@3@5@6@8@10','Down',2,3,2000,1000,2.5,'Balloon_red*4,Balloon_purple*2','null',1,'null',0,0,'null','null','1,3'),
(12,1,7,'ALL','monster_wolf02*5@monster_wolf01*2','4',1,'1@3@5@7@2@4@6','4','2','2@3@4@6@7@9@11','Up',1,2,7,2200,2,'Balloon_blue*5,Balloon_red*2','null',2,'null',0,0,'15*1','null','1,3'),
(13,2,7,'ALL','monster_wolf01*4@monster_wolf02*3','4',2,'2@4@6@1@3@5@7','3@5','2','2@3@5@6@8@9@11','Down',1,3,7,1000,2.5,'Balloon_red*4,Balloon_blue*3','1*Balloon_bomb01',1,'null',0,0,'null','3*1','1,3'),
(14,2,8,'ALL','monster_wolf02*8','4',2,'1@2@3@4@5@6@7@4','4','2','2@3@4@5@7@8@9@11','Down',3,2,1000,2500,2,'Balloon_red*4,Balloon_blue*4','null',2,'null',0,0,'10*1','null','1,3'),
(15,3,1,'BOSS','boss_dragon01*1','4',2,'4','1','2','3','Boss',2,3,3000,1000,3,'Balloon_red*2','null',2,'2',0,0,'null','null','1,3'),
(16,3,8,'ALL','monster_wolf01*4@monster_wolf02*4','5',2,'2@3@4@5@6@7@1@4','4','2','2@3@4@6@7@8@10@12','Up',1,2,8,2800,2,'Balloon_blue*4,Balloon_purple*4','null',1,'null',0,0,'null','5*1','1,3'),
(17,4,8,'ALL','monster_wolf02*5@monster_wolf01*3','5',2,'1@3@5@7@2@4@6@3','4@6','2','2@3@4@5@7@8@10@11','Down',1,3,8,1000,2,'Balloon_red*5,Balloon_blue*3','null',2,'null',0,0,'12*1','null','1,3'),
(18,4,9,'ALL','monster_wolf01*5@monster_wolf02*4','6',2,'1@2@3@4@5@6@7@2@5','5','2','2@3@4@5@6@8@9@10@12','Down',2,1,3200,9,2,'Balloon_red*5,Balloon_blue*4','null',1,'null',0,0,'null','6*1','1,3'),
(19,1,10,'ALL','monster_wolf02*6@monster_wolf01*4','6',3,'1@3@5@7@2@4@6@1@3@5','5','2','2@3@4@5@6@7@8@9@10@12','Up',1,2,10,3500,1.5,'Balloon_blue*6,Balloon_red*4','null',2,'null',0,0,'15*1','null','1,3'),
(20,2,1,'BOSS','boss_airship01*1','6',3,'4','1','2','3','Boss',2,3,4000,1000,3,'Balloon_red*2','null',2,'1',0,0,'null','null','1,3');
CREATE TABLE MonsterGroup(ID INT,MonsterTotal INT,MonsterOrder TEXT,MonsterLevel INT,InitTime TEXT,Pos TEXT,Type TEXT,BalloonOrder TEXT,BalloonAssign TEXT);
INSERT INTO MonsterGroup VALUES (1,3,'monster_wolf01*3',1,'0@1@2','1@2@3','Down','Balloon_red*3','null'),(2,2,'monster_wolf02*2',2,'0@1','2@4','Down','Balloon_blue*2','1*Balloon_bomb01');
CREATE TABLE NewInfiniteLevel(ID INT,MonsterTotal INT,MonsterOrder TEXT,FirstSecond TEXT,BalloonOrder TEXT,ItemRandom TEXT,ItemRandomTime TEXT,GroupRandomTime TEXT,"Group" TEXT,Scene INT,TimeEnergy TEXT);
-- Ten levels (two blocks of five) for each endless mode; GameControl draws block starts 1 and 6.
WITH RECURSIVE lv(n) AS (SELECT 1 UNION ALL SELECT n+1 FROM lv WHERE n<10) INSERT INTO NewInfiniteLevel SELECT n,10+n%5*2,'monster_wolf01*'||(80-n*5)||'*6@monster_wolf02*'||(20+n*5)||'*4','2,4',CASE n%2 WHEN 1 THEN 'Balloon_red*5' ELSE 'Balloon_red*3,Balloon_blue*2' END,CASE n%3 WHEN 1 THEN '1*10*1' ELSE 'null' END,'10,20','10,30',CASE n%2 WHEN 1 THEN '1' ELSE '1,2' END,(n+1)/2,CASE n%4 WHEN 2 THEN '20*1' ELSE 'null' END FROM lv;
CREATE TABLE NewInfiniteLevel2p AS SELECT * FROM NewInfiniteLevel;
CREATE TABLE PVPInfiniteLevel(ID INT,MonsterTotal INT,MonsterOrder TEXT,FirstSecond TEXT,BalloonOrder TEXT,ItemRandom TEXT,ItemRandomTime TEXT,GroupRandomTime TEXT,MonsterEnergy TEXT,"Group" TEXT,Scene INT);
INSERT INTO PVPInfiniteLevel VALUES
(1,20,'monster_wolf01*60*10@monster_wolf02*40*10','1,2','Balloon_red*5','null','10,20','10,40','3*1@6*1','1,2',1),
(2,20,'monster_wolf02*60*10@monster_wolf01*40*10','1,2','Balloon_blue*5','1*10*2','10,20','10,40','null','1,2',2);
CREATE TABLE FlyItem(ID INT,Name TEXT,ChineseName TEXT,Energy INT,Speed REAL,Pos TEXT);
INSERT INTO FlyItem VALUES (1,'EnergyFeeder','Energy',20,1.5,'-1.75,1.92'),(2,'EnergyBall','Energy ball',10,2,'rand');
CREATE TABLE GameMission(ID INT,Name TEXT,TargetID TEXT,Note1 TEXT,Note2 TEXT,Image TEXT,Showtarget INT);
INSERT INTO GameMission VALUES (1,'MONSTERCOUNT','all','Defeat ',' wolves','gm1',1),(2,'POINT','1','Score ',' points','gm2',1),(3,'LOSEHP','1','Lose under half hp','','gm3',0);
CREATE TABLE Item(ID INT,Name TEXT,Note TEXT,Image TEXT,Price TEXT);
INSERT INTO Item VALUES (1,'Thunder','Strikes every enemy','i1','500,0'),(2,'Shield','Blocks hits for a while','i2','300,0'),(3,'Sky Gun','A weapon falls from the sky','i3','0,10'),(4,'Heart','Refills one heart','i4','0,5');
CREATE TABLE GameReward(ID INT,Name TEXT,Point INT,Pos TEXT,Sound TEXT);
INSERT INTO GameReward VALUES (1,'Bird',200,'0,3','coin'),(2,'Star',500,'2,3','coin');
CREATE TABLE Obstacle(ID INT,Hp INT,Point INT,Sound TEXT,Name TEXT);
INSERT INTO Obstacle VALUES (1,5,50,'hit','Box'),(2,10,100,'hit','Rock');
CREATE TABLE Achievement(ID INT,TypeID INT,Name TEXT,TargetID TEXT,Note1 TEXT,Note2 TEXT,Image TEXT,TargetCount INT,Title TEXT,RewardID INT,RewardCount INT);
INSERT INTO Achievement VALUES
(1,1,'MONSTERCOUNT','1','Defeat ',' grey wolves','a1',50,'Wolf hunter',-1,1000),
(2,1,'ALLMONSTER','1','Defeat ',' monsters','a2',200,'Monster hunter',-2,20),
(3,2,'BALLOONCOUNT','all','Pop ',' balloons','a3',100,'Balloon popper',-1,1000),
(4,3,'GETCOIN','1','Collect ',' coins','a4',5000,'Rich pig',1,2),
(5,4,'CLEARSTAGE','2','Clear ',' levels','a5',5,'Explorer',-2,30),
(6,5,'UNLOCKWEAPON','1','Own ',' weapons','a6',3,'Collector',3,1),
(7,5,'UNLOCKROLE','1','Own ',' heroes','a7',3,'Team leader',-2,50),
(8,6,'ITEMKILL','1','Defeat ',' monsters with Thunder','a8',20,'Thunder lord',1,3);
CREATE TABLE DailyMission(ID INT,Name TEXT,TargetID TEXT,Note1 TEXT,Note2 TEXT,Image TEXT,TargetCount INT,Title TEXT,RewardID INT,RewardCount INT);
INSERT INTO DailyMission VALUES
(1,'ALLMONSTER','1','Defeat ',' monsters','d1',30,'Daily hunt',-1,500),
(2,'BALLOONCOUNT','all','Pop ',' balloons','d2',20,'Daily pop',-1,500),
(3,'GETCOIN','1','Collect ',' coins','d3',1000,'Daily coins',-2,5),
(4,'COMBO','1','Reach a combo of ','','d4',10,'Daily combo',1,1),
(5,'CLEARSTAGE','1','Clear ',' levels','d5',2,'Daily clear',-1,800),
(6,'UPDATEWEAPON','1','Upgrade a weapon ',' time','d6',1,'Daily forge',-2,5),
(7,'PVPWIN','1','Win ',' battles','d7',1,'Daily battle',3,1);
CREATE TABLE DailyReward(ID INT,RewardItem TEXT,RewardWeapon INT,IconName TEXT,ItemName TEXT);
INSERT INTO DailyReward VALUES (1,'-1*500',0,'up_gold','500 coins'),(2,'-1*1000',0,'up_gold','1000 coins'),(3,'1*1',0,'i1','Thunder'),
(4,'-2*10',0,'up_diamond','10 gems'),(5,'-1*2000,3*1',0,'up_gold','Coins and Sky Gun'),(6,'-2*20',0,'up_diamond','20 gems'),(7,'-2*30',7,'w7','Dragon Gun');
CREATE TABLE StarRewardDate(Id INT,ChapterID INT,StarNumber INT);
INSERT INTO StarRewardDate VALUES (1,1,20),(2,1,40),(3,1,60),(4,2,20),(5,2,40),(6,2,60),(7,3,20),(8,3,40),(9,3,60),(10,4,20),(11,4,40),(12,4,60);
CREATE TABLE Talks(ID INT,Dialog TEXT,Image TEXT,Action TEXT,MonsterID INT);
INSERT INTO Talks VALUES (1,'Give back my pigs!','r1','talk',0),(2,'Never!','m3','laugh',3);
CREATE TABLE PlayersRank(ID INT,PVPnickName TEXT,SingleNickName TEXT,DoubleNickName TEXT,PVPRank INT,SingelRank INT,DoubleRank INT,PVPScore INT,SingleScore INT,DoubleScore INT);
INSERT INTO PlayersRank VALUES (1,'Ace','Runner','Pair',1,1,1,300,50000,60000),(2,'Bolt','Dash','Duo',2,2,2,200,30000,40000),(3,'Comet','Sprint','Twins',3,3,3,100,10000,20000);
CREATE TABLE PVPLevel(point INT,MonsterName TEXT,Image TEXT);
INSERT INTO PVPLevel VALUES (30,'Bronze','p1'),(60,'Silver','p2'),(90,'Gold','p3'),(120,'Diamond','p4');
CREATE TABLE RandomName(first TEXT,last TEXT);
INSERT INTO RandomName VALUES ('Happy','Pig'),('Brave','Lamb'),('Lucky','Panda'),('Swift','Monkey');
CREATE TABLE NotUseName(Name TEXT);
INSERT INTO NotUseName VALUES ('admin'),('system');
CREATE TABLE RandomReward(Id INT,RandomRewardType TEXT,jewelCount INT,coinCount INT,infoId INT,weaponId INT,itemId INT,itemCount INT,weight INT);
INSERT INTO RandomReward VALUES
(1,'COIN',0,7500,0,0,0,0,20),(2,'COIN',0,20000,0,0,0,0,10),(3,'COIN',0,150000,0,0,0,0,2),(4,'JEWEL',50,0,0,0,0,0,8),
(5,'JEWEL',150,0,0,0,0,0,2),(6,'WEAPON',0,0,3,3,0,0,5),(7,'WEAPON',0,0,4,4,0,0,5),(8,'WEAPON',0,0,5,5,0,0,4),
(9,'WEAPON',0,0,6,6,0,0,3),(10,'ROLE',0,0,2,0,0,0,3),(11,'ROLE',0,0,3,0,0,0,2),(12,'PET',0,0,1,0,0,0,4),
(13,'PET',0,0,2,0,0,0,3),(14,'ITEM',0,0,0,0,2,2,3),(15,'ITEM',0,0,0,0,1,2,10),(16,'ITEM',0,0,0,0,3,1,8);
CREATE TABLE AIGrade(ID INT,AvoidRate INT,DelayShoot INT,DelayTimeRight INT,DelayTimeLeft INT);
INSERT INTO AIGrade VALUES (1,10,800,600,400),(2,20,600,500,300),(3,30,500,400,250),(4,40,400,300,200),(5,50,300,200,100);
CREATE TABLE AIRankOdds(ID INT,OneOdd INT,TwoOdd INT,ThreeOdd INT,FourOdd INT,FiveOdd INT);
INSERT INTO AIRankOdds VALUES (1,60,90,100,100,100),(2,30,70,95,100,100),(3,10,40,80,95,100),(4,0,20,50,85,100),(5,0,10,30,60,100);
CREATE TABLE AISceneOdd(ID INT,OneScene INT,TwoScene INT,ThreeScene INT,FourScene INT);
INSERT INTO AISceneOdd VALUES (1,70,100,100,100),(2,40,80,100,100),(3,25,50,75,100),(4,10,40,70,100),(5,10,30,60,100);
CREATE TABLE AIRoleChange(ID INT,Airank INT,Scnene INT,RoleOneOdd INT,RoleTwoOdd INT,RoleThreeOdd INT,RoleFourOdd INT,RoleFiveOdd INT);
-- One row per scene 1-4 and AI rank 1-5: higher ranks bring stronger roles.
WITH RECURSIVE lv(n) AS (SELECT 0 UNION ALL SELECT n+1 FROM lv WHERE n<19) INSERT INTO AIRoleChange SELECT n+1,n%5+1,n/5+1,60-(n%5)*15,80-(n%5)*15,90-(n%5)*12,100-(n%5)*8,100 FROM lv;
