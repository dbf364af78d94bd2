-- python3 -c "import sqlite3,os;os.path.exists('SaveData.db') and os.remove('SaveData.db');c=sqlite3.connect('SaveData.db');c.executescript(open('SaveData.sql',encoding='utf-8').read());c.close()"
-- A new player's save (made by the line above, run in this folder), copied into persistentDataPath by Global.InitSaveData when no save is there.
-- Weapon holds the equipped slots ("0" = empty), UnLockWeapon and ShipLevel comma lists of ids,
-- DailyMission "null" until the first login draws five; empty times read as never.
PRAGMA page_size=1024;
CREATE TABLE Account(Coin INT,Rmb INT,Weapon TEXT,Role INT,Pet INT,Mount INT,LoginTime TEXT,DailyMission TEXT,DailyReward INT,VIP INT,TakeRewardTime TEXT,Heart INT,LastHeartUseTime TEXT,InfiniteCount INT,InfiniteCount2p INT,AccountVersion INT,LeadFoolishID INT,NickName TEXT,UnLockWeapon TEXT,ShipLevel TEXT,LastFreeRandomTime TEXT,RandomRewardListId TEXT);
INSERT INTO Account VALUES (2000,10,'1,0,0',1,0,0,'','null',1,3,'',5,'',2,2,0,0,'','1','1,1,1,1','','0');
CREATE TABLE WeaponBag(ID INT,Level INT,BulletNumber INT);
INSERT INTO WeaponBag VALUES (1,1,9999);
CREATE TABLE RoleBag(ID INT,Level INT);
INSERT INTO RoleBag VALUES (1,1);
CREATE TABLE ItemBag(ID INT,Count INT);
CREATE TABLE Level(ID INT,Score INT,Stars INT);
CREATE TABLE Challenge(ID INT,Score INT);
CREATE TABLE AchieveProgress(Name TEXT,TargetID TEXT,Count INT);
CREATE TABLE AchieveBag(ID INT,Time TEXT);
CREATE TABLE DailyMissionProgress(Name TEXT,TargetID TEXT,Count INT);
CREATE TABLE DailyMissionBag(ID INT,Time TEXT);
CREATE TABLE petBag(id INT,attlevel INT,intervallevel INT,hplevel INT,critlevel INT,deflevel INT,coinlevel INT,attpercentlevel INT);
CREATE TABLE mountBag(id INT,coinlevel INT,scorelevel INT);
CREATE TABLE starRewardBag(chapterId INT,starNum INT);
CREATE TABLE PayStrList(OrderIDStr TEXT,PropID TEXT,Count INT);
