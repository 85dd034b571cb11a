/*
 * WPF data template selector keeping templates for announcements, game events, game introductions,
 * images and images with text.
 */
using System.Windows;
using System.Windows.Controls;
using ZalvoMex.Models;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Styles
{
	public class PurpleOnItemTemplateSelector : DataTemplateSelector
	{
		private DataTemplate _announcementTemplate;
		private DataTemplate _gameEventTemplate;
		private DataTemplate _gameIntroductionTemplate;
		private DataTemplate _imageTemplate;
        private DataTemplate _imageWithTextTemplate;
	}
}
