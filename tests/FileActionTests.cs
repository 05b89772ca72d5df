/*
 * Checks the file actions against a real temporary folder. Each test points Application paths or
 * file paths into that folder, runs an action through SceneTest's Run or only its Enter, and then
 * checks the disk, the FsmString or FsmTexture it fills, or the event names it sent.
 */
using System;
using System.IO;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class FileActionTests : SceneTest
{
	/// <summary>
	/// xUnit makes a new instance for each test, so every test gets its own empty folder.
	/// </summary>
	readonly string folder = Directory.CreateTempSubdirectory().FullName;

	FileExistsTest ExistsTest(string path) =>
		new FileExistsTest { FilePath = new FsmString { Value = path }, Exists = new FsmEvent("Exists"), DoesntExist = new FsmEvent("DoesntExist") };

	[Fact]
	public void GetPersistentDataPathGivesThePathWithASlash()
	{
		Application.persistentDataPath = folder;
		var appPath = new FsmString();
		Run(new GetPersistentDataPath { AppPath = appPath });
		// The action appends a forward slash to the path.
		Assert.Equal(folder + "/", appPath.Value);
	}

	[Fact]
	public void CreateCustomFolderMakesTheSaveFolderAndHandsItBack()
	{
		Application.dataPath = folder;
		var created = new CreateCustomFolder { FolderHolder = new FsmString() };
		Run(created);
		Assert.True(created.Finished);
		Assert.True(Directory.Exists(folder + "/VapourSave/"));

		// Calling Enter alone shows that when the folder already exists, the action fills its
		// holder and finishes inside OnEnter, without needing a frame.
		var again = new CreateCustomFolder { FolderHolder = new FsmString() };
		Enter(again);
		Assert.Equal(folder + "/VapourSave/", again.FolderHolder.Value);
		Assert.True(again.Finished);
	}

	[Fact]
	public void FileExistsTestSendsWhetherTheFileIsThere()
	{
		string path = Path.Combine(folder, "save.txt");
		File.WriteAllText(path, "save");
		Assert.Equal(new[] { "Exists" }, Run(ExistsTest(path)));
		Assert.Equal(new[] { "DoesntExist" }, Run(ExistsTest(path + ".missing")));
	}

	[Fact]
	public void DeleteFileDeletesAFileThatExistsAndFinishesEitherWay()
	{
		string path = Path.Combine(folder, "save.txt");
		File.WriteAllText(path, "save");
		var delete = new DeleteFile { PathOfFile = new FsmString { Value = path } };
		Run(delete);
		Assert.False(File.Exists(path));
		Assert.True(delete.Finished);

		// The file is already gone, yet the action still finishes on entry.
		var nothing = new DeleteFile { PathOfFile = new FsmString { Value = path } };
		Enter(nothing);
		Assert.True(nothing.Finished);
	}

	[Fact]
	public void LoadTextureFromFileTakesTheImagesSize()
	{
		string path = Path.Combine(folder, "shot.png");
		File.WriteAllBytes(path, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAYAAACddGYaAAAAEElEQVR42mNgaPj/H46ROQC4Cg712gSt1wAAAABJRU5ErkJggg=="));
		var holder = new FsmTexture();
		Run(new LoadTextureFromFile { ScreenshotPathLoad = new FsmString { Value = path }, ScreenshotHolder = holder });
		// The image's size is the only thing checked, not its pixels.
		Assert.Equal((3, 2), (holder.Value.width, holder.Value.height));
	}
}
