/*
 * Shows a long list of strings one page at a time in a single-column ListView, with first,
 * previous, next and last buttons around a page text box. Items live in the public innerItems
 * list, and RefreshList writes the page label and reloads the ListView with that page's slice. The
 * buttons and typed page numbers all go through the Page setter, which checks the value and then
 * refreshes. The _isTextChangedAuto flag is raised during RefreshList so the text box's
 * TextChanged handler ignores the label the code writes itself.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;

namespace PagedCombobox
{
	public class PagedListBox : UserControl
	{
		private int _pageSize ;
		private bool _showPageCount;
		/// <summary>
		/// True only while RefreshList writes the page label, so textboxPage_TextChanged does not
		/// parse that label as user input.
		/// </summary>
		private bool _isTextChangedAuto;
		private string _pageSplit;
		private IContainer components;
		private Button buttonPrevious;
		private Button buttonNext;
		private Button buttonEnd;
		private Button buttonFirst;
		public ListView listView1;
		public TextBox textboxPage;
		public List<string> innerItems=new List<string>();//数据
		/// <summary>
		/// One-based current page; TruePage exposes the same value zero-based.
		/// </summary>
		private int page=1;

		//构造函数
		public PagedListBox()
		{
			InitializeComponent();

			PageSize=20;
			ShowPageCount=true;
			PageSplit="of";
			CheckColumnWidth();
		}

		//属性
		/// <summary>
		/// 总页数
		/// </summary>
		public int PageCount
		{
			get
			{
				// Rounds up by adding 0.999 before truncating: 45 items at 20 per page give 2.25 +
				// 0.999 = 3.249, so 3 pages; 40 items give 2.999, so 2; no items give 0.
				return (int)((double)this.innerItems.Count/(double)PageSize+0.999);
			}
		}

		/// <summary>
		/// 每页行数
		/// </summary>
		public int PageSize
		{
			get
			{
				return _pageSize;
			}
			set
			{
				_pageSize=value;
			}
		}

		public Size Size
		{
			get
			{
				return base.Size;
			}
			set
			{
				base.Size=value;
				this.textboxPage.Left=this.buttonPrevious.Right;
				this.textboxPage.Width=value.Width-this.buttonPrevious.Width*4+3;

				// Puts the text box and all four buttons in one row starting one pixel above the
				// ListView's bottom edge, then sizes the control to end at that row.
				this.textboxPage.Top=this.buttonFirst.Top=this.buttonPrevious.Top=this.buttonNext.Top=this.buttonEnd.Top=this.listView1.Bottom-1;
				this.buttonFirst.Height=this.buttonPrevious.Height=this.buttonNext.Height=this.buttonEnd.Height=this.textboxPage.Height;

				this.CheckColumnWidth();
				this.Height=this.buttonFirst.Bottom;
			}
		}

		public void CheckColumnWidth()
		{		
			if(this.listView1.Columns.Count==0)
			{
				this.listView1.Columns.Add("Item",this.listView1.Width,HorizontalAlignment.Left);
			}
			else
			{
				// Only the first column is resized, to 15 pixels less than the ListView; the first
				// call, from the constructor, creates the column instead.
				this.listView1.Columns[0].Width=this.listView1.Width-15;
			}
		}
		
		public  new int Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				// The width is at least 155, and a value below the current width is raised to it,
				// so this setter never narrows the control.
				if (value<=155)
				{
					value =155;
				}

				
				if (value<base.Width)
				{
					value =base.Width;
				}
				
				base.Width=value;

				this.textboxPage.Left=this.buttonPrevious.Right;
				// With the designer's button widths of 25 and 29, a width of 155 leaves 155 - 50 -
				// 58 + 3 = 50 pixels for the page box.
				this.textboxPage.Width=value-this.buttonPrevious.Width*2-this.buttonFirst.Width*2+3;

				this.textboxPage.Top=this.buttonFirst.Top=this.buttonPrevious.Top=this.buttonNext.Top=this.buttonEnd.Top=this.listView1.Bottom-1;
				this.buttonFirst.Height=this.buttonPrevious.Height=this.buttonNext.Height=this.buttonEnd.Height=this.textboxPage.Height;

				this.CheckColumnWidth();
				this.Height=this.buttonFirst.Bottom;
			}
		}
		/// <summary>
		/// innerItems当前页
		/// </summary>
		public int Page
		{
			get
			{
				return page;
			}
			set
			{
				// Out-of-range or unchanged values are ignored without error, so Previous on page
				// 1 and Next on the last page do nothing; setting the current page again does not
				// reload, so a change to innerItems shows only after RefreshList is called.
				if(this.PageCount==0)
				{
					return;
				}
				if(value<1 || value >this.PageCount)
				{
					return;
				}
				if(this.page==value)
				{
					return;
				}
				this.page=value;
				this.RefreshList(-1);
			}
		}

		public bool ShowPageCount
		{
			get
			{
				return this._showPageCount;
			}
			set
			{
				this._showPageCount=value;
			}
		}

		public bool IsTextChangedAuto
		{
			get
			{
				return this._isTextChangedAuto;
			}
			set
			{
				this._isTextChangedAuto=value;
			}
		}

		public string PageSplit
		{
			get
			{
				return this._pageSplit;
			}
			set
			{
				this._pageSplit=value;
			}
		}

		//方法
		/// <summary>
		/// 刷新显示
		/// </summary>
		public void RefreshList(int selectionIndex)
		{
			// selectionIndex indexes innerItems, not the page, so -1 or any index off the current
			// page selects nothing; the flag raised here is cleared at the end.
			this._isTextChangedAuto=true;

			if(this.ShowPageCount)
			{
				string temp=this.page.ToString()+this.PageSplit+this.PageCount.ToString();
				
				using (Graphics g=this.CreateGraphics())
				{
					SizeF textBoxSize = g.MeasureString(temp, this.textboxPage.Font); 
					// With the default split the label reads like "2of3"; if it is wider than the
					// box, only the page number is shown.
					if (textBoxSize.Width > this.textboxPage.ClientSize.Width)
					{
						this.textboxPage.Text = this.page.ToString();
					}
					else
					{
						this.textboxPage.Text = temp;
					}
				}
			}
			else
			{
				this.textboxPage.Text=this.page.ToString();
			}

			int truePage=TruePage;
			int pagesize=this.PageSize;

			int index=truePage*pagesize;

			// End of the slice: 45 items, 20 per page and page 3 give a start of 40, and since
			// only 5 items remain the loop stops at 45, not 60.
			int tempIndex=this.innerItems.Count-index<this.PageSize?this.innerItems.Count:index+this.PageSize;


			this.listView1.Items.Clear();
			for(int i=index;i<tempIndex;i++)
			{		
				ListViewItem item=new ListViewItem(this.innerItems[i]);			
				this.listView1.Items.Add(item);
		  
				if(i==selectionIndex)
				{
					item.Selected=true;
					item.Focused=true;
					this.listView1.EnsureVisible(item.Index);
				}
			}

			this._isTextChangedAuto=false;
		}

		/// <summary>
		/// innerItems的真实页
		/// </summary>
		public int TruePage
		{
			get 
			{
				return this.Page-1;
			}
			set
			{
				// Writes the page directly, with no range check and no refresh, unlike Page.
				this.page=value+1;
			}
		}

		/// <summary>
		/// 按钮第一页 处理函数
		/// </summary>
		private void buttonFirst_Click(object sender, System.EventArgs e)
		{
			this.Page=1;
		}

		/// <summary>
		/// 按钮上一页 处理函数
		/// </summary>
		private void buttonPrevious_Click(object sender, System.EventArgs e)
		{
			this.Page-=1;
		}

		/// <summary>
		/// 按钮下一页 处理函数
		/// </summary>
		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			this.Page+=1;
		}

		/// <summary>
		/// 按钮最后一页 处理函数
		/// </summary>
		private void buttonEnd_Click(object sender, System.EventArgs e)
		{
			this.Page=this.PageCount;
		}

		/// <summary>
		/// 文本框改变 处理函数
		/// </summary>
		private void textboxPage_TextChanged(object sender, System.EventArgs e)
		{
			if(!this._isTextChangedAuto)
			{
				string temp=this.textboxPage.Text;
				// Drops everything from PageSplit onward, so "2of3" parses as 2; text that is not
				// an integer is ignored.
				int index=temp.IndexOf(this.PageSplit);
				if(index!=-1)
				{
					temp=temp.Substring(0,index);
				}				
			
				int pageNumber;
				if(!int.TryParse(temp,out pageNumber))
				{
					return;
				}

				// Values below 1 are rejected later by the Page setter.
				if(pageNumber>PageCount)
				{
					return ;
				}

				this.Page=pageNumber;
			}
		}

		#region 私有方法
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components!=null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.textboxPage = new System.Windows.Forms.TextBox();
			this.buttonPrevious = new System.Windows.Forms.Button();
			this.buttonNext = new System.Windows.Forms.Button();
			this.buttonEnd = new System.Windows.Forms.Button();
			this.buttonFirst = new System.Windows.Forms.Button();
			this.listView1 = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// textboxPage
			// 
			this.textboxPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.textboxPage.Location = new System.Drawing.Point(53, 171);
			this.textboxPage.Name = "textboxPage";
			this.textboxPage.Size = new System.Drawing.Size(45, 23);
			this.textboxPage.TabIndex = 13;
			this.textboxPage.Text = "1 of 1";
			this.textboxPage.TextChanged += new System.EventHandler(this.textboxPage_TextChanged);
			// 
			// buttonPrevious
			// 
			this.buttonPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonPrevious.Font = new System.Drawing.Font("Modern No. 20", 9F, System.Drawing.FontStyle.Regular);
			this.buttonPrevious.Location = new System.Drawing.Point(28, 171);
			this.buttonPrevious.Name = "buttonPrevious";
			this.buttonPrevious.Size = new System.Drawing.Size(25, 21);
			this.buttonPrevious.TabIndex = 10;
			this.buttonPrevious.Tag = "︽";
			this.buttonPrevious.Text = "<";
			this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
			// 
			// buttonNext
			// 
			this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNext.Font = new System.Drawing.Font("Modern No. 20", 9F, System.Drawing.FontStyle.Regular);
			this.buttonNext.Location = new System.Drawing.Point(98, 171);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(25, 21);
			this.buttonNext.TabIndex = 11;
			this.buttonNext.Tag = "︾";
			this.buttonNext.Text = ">";
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// buttonEnd
			// 
			this.buttonEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonEnd.Font = new System.Drawing.Font("Modern No. 20", 9F, System.Drawing.FontStyle.Regular);
			this.buttonEnd.Location = new System.Drawing.Point(122, 171);
			this.buttonEnd.Name = "buttonEnd";
			this.buttonEnd.Size = new System.Drawing.Size(29, 21);
			this.buttonEnd.TabIndex = 12;
			this.buttonEnd.Tag = "︾|";
			this.buttonEnd.Text = ">>";
			this.buttonEnd.Click += new System.EventHandler(this.buttonEnd_Click);
			// 
			// buttonFirst
			// 
			this.buttonFirst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonFirst.Font = new System.Drawing.Font("Modern No. 20", 9F, System.Drawing.FontStyle.Regular);
			this.buttonFirst.Location = new System.Drawing.Point(0, 171);
			this.buttonFirst.Name = "buttonFirst";
			this.buttonFirst.Size = new System.Drawing.Size(29, 21);
			this.buttonFirst.TabIndex = 9;
			this.buttonFirst.Tag = "︽|";
			this.buttonFirst.Text = "<<";
			this.buttonFirst.Click += new System.EventHandler(this.buttonFirst_Click);
			// 
			// listView1
			// 
			this.listView1.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.listView1.FullRowSelect = true;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(151, 172);
			this.listView1.TabIndex = 14;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// PagedListBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.buttonFirst);
			this.Controls.Add(this.buttonPrevious);
			this.Controls.Add(this.buttonEnd);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.textboxPage);
			this.Name = "PagedListBox";
			this.Size = new System.Drawing.Size(151, 192);
			this.ResumeLayout(false);
		}
		#endregion 私有方法
	}
}
