using System;
using System.Collections.Generic;
using System.Text;

using GohubDocumentId = System.Int64;

namespace LordaLia.gohubtest
{
	/// <summary>
	/// Содержит информацию о вагоне: номер, описание, собственник, арендатор, тара, грузоподъемность, ресурс до ремонта, примечания.
	/// </summary>
	public class GohubWagonTechInfo: IDisposable
	{
		/// <summary>
		/// Дескриптор nst::gohub::IWagonTechInfo.
		/// </summary>
		private IntPtr m;

		/// <summary>
		/// Номер вагона.
		/// </summary>
		public string Num
		{
			// Each getter reads through the native handle on every access, so values are never
			// cached. CheckLastError runs right after the native call so any error it reports
			// belongs to that call.
			get
			{
				string result = GohubClient.gohub_wagon_num(m);
				GohubError.CheckLastError();
				return result;
			}
		}

		/// <summary>
		/// Название администрации собственника. Если собственник не указан, полный код и название администрации не указано (пусто). Если собственник указан только код собственника, полное описание и название администрации собственника не указано (пусто).
		/// </summary>
		public string AdmOwnerName
		{
			get
			{
				string result = GohubClient.gohub_wagon_adm_owner_name(m);
				GohubError.CheckLastError();
				return result;
			}
		}

		/// <summary>
		/// Название собственника. Если собственник не указан или если собственник указан только полный код собственника, название собственника не указано (пусто).
		/// </summary>
		public string Owner
		{
			get
			{
				string result = GohubClient.gohub_wagon_owner(m);
				GohubError.CheckLastError();
				return result;
			}
		}

		/// <summary>
		/// Название администрации арендатора. Если арендатор не указан, полный код и название администрации не указано(пусто). Если арендатор указан только код арендатора, полное описание и название администрации не указано (пусто).
		/// </summary>
		public string AdmRenterName
		{
			get
			{
				string result = GohubClient.gohub_wagon_adm_renter_name(m);
				GohubError.CheckLastError();
				return result;
			}
		}

		/// <summary>
		/// Название арендатора. Если арендатор не указан или если арендатор указан только полный код арендатора, название арендатора не указано (пусто).
		/// </summary>
		public string Renter
		{
			get
			{
				string result = GohubClient.gohub_wagon_renter(m);
				GohubError.CheckLastError();
				return result;
			}
		}

		/// <summary>
		/// Оператор, операторы владельца вагона, юридического или физического лица, в содействие которым регистратор реализует полномочия собственника.
		/// </summary>
		public string Operator
		{
			get
			{
				string result = GohubClient.gohub_wagon_operator(m);
				GohubError.CheckLastError();
				return result;
			}
		}

		/// <summary>
		/// Тара.
		/// </summary>
		public string Tare
		{
			get
			{
				string result = GohubClient.gohub_wagon_tare(m);
				GohubError.CheckLastError();
				return result;
			}
		}

		/// <summary>
		/// Грузоподъемность.
		/// </summary>
		public string Capacity
		{
			get
			{
				string result = GohubClient.gohub_wagon_capacity(m);
				GohubError.CheckLastError();
				return result;
			}
		}

		/// <summary>
		/// Ресурс до ремонта.
		/// </summary>
		public string ResourceBeforeRepair
		{
			get
			{
				string result = GohubClient.gohub_wagon_resource_before_repair(m);
				GohubError.CheckLastError();
				return result;
			}
		}

		/// <summary>
		/// Плановая дата ремонта.
		/// </summary>
		public string PlanRepairDateText
		{
			get
			{
				string result = GohubClient.gohub_wagon_plan_repair_date_text(m);
				GohubError.CheckLastError();
				return result;
			}
		}

		/// <summary>
		/// Признак длинобазности.
		/// </summary>
		public string LongBaseText
		{
			get
			{
				string result = GohubClient.gohub_wagon_long_base_text(m);
				GohubError.CheckLastError();
				return result;
			}
		}

		/// <summary>
		/// Признак РТП.
		/// </summary>
		public string RtpBan
		{
			get
			{
				string result = GohubClient.gohub_wagon_rtp_ban(m);
				GohubError.CheckLastError();
				return result;
			}
		}

		/// <summary>
		/// Список объектов типа IGohubWagSpecCond описывающий, 
		/// формат замкнутого маршрута, который предоставлен вагону перевозчиком.
		/// </summary>
		public List<GohubWagSpecCond> CloseRouteSpecialCond { get; private set; }

		/// <summary>
		/// Список объектов типа IGohubWagSpecCond описывающий,
		/// признак новой побудовы вагона.
		/// </summary>
		public List<GohubWagSpecCond> NewBuildSpecialCond { get; private set; }

		/// <summary>
		/// Список объектов типа IGohubWagSpecCond описывающий, сведения о запрете
		/// выхода вагона за ограничения, по соответствующим инфраструктурным
		/// элементам на условиях, согласованных между Укрзализныцей и ФГП «Белорусс-
		/// кая железная дорога», ФГП «Молдовская железная дорога».
		/// </summary>
		public List<GohubWagSpecCond> ExitBanSpecialCond { get; private set; }

		/// <summary>
		/// Список объектов типа IGohubWagSpecCond описывающий,
		/// прочие запреты с примечаниями.
		/// </summary>
		public List<GohubWagSpecCond> OtherBanAndNoteSpecialCond { get; private set; }

		/// <summary>
		/// Дескриптор IWagonTechInfo.
		/// </summary>
		internal IntPtr Impl
		{
			get { return m; }
		}

		/// <summary>
		/// Создать объект WagonTechInfo
		/// </summary>
		/// <param name="wagonPtr">Дискриптор IWagonTechInfo</param>
		internal GohubWagonTechInfo(IntPtr wagonPtr)
		{
			// A zero handle is rejected before anything is stored, so every property can assume m
			// is non-zero.
			if (wagonPtr == IntPtr.Zero)
			{
				throw new ArgumentNullException("wagonPtr");
			}

			// The handle must be stored before the count calls below, because they all read it
			// through m.
			m = wagonPtr;
			int counter = 0;
			counter = GohubClient.gohub_wagon_close_route_count(m);
			// When the native count is zero (or negative), the list is left null rather than
			// empty. Callers and ToString must check for null.
			if (counter > 0)
			{
				CloseRouteSpecialCond = new List<GohubWagSpecCond>();
				for (int i = 0; i < counter; ++i)
				{
					// Indices run from 0 to count-1. If the native side returns a zero handle for
					// an item, the GohubWagSpecCond constructor throws and this constructor fails
					// with it.
					CloseRouteSpecialCond.Add(new GohubWagSpecCond(GohubClient.gohub_wagon_close_route(m, i)));
				}
			}
			// Each special-condition group is read independently, so one empty group does not
			// affect the others.
			counter = GohubClient.gohub_wagon_new_build_count(m);
			if (counter > 0)
			{
				NewBuildSpecialCond = new List<GohubWagSpecCond>();
				for (int i = 0; i < counter; ++i)
				{
					NewBuildSpecialCond.Add(new GohubWagSpecCond(GohubClient.gohub_wagon_new_build(m, i)));
				}
			}
			counter = GohubClient.gohub_wagon_exit_ban_count(m);
			if (counter > 0)
			{
				ExitBanSpecialCond = new List<GohubWagSpecCond>();
				for (int i = 0; i < counter; ++i)
				{
					ExitBanSpecialCond.Add(new GohubWagSpecCond(GohubClient.gohub_wagon_exit_ban(m, i)));
				}
			}
			counter = GohubClient.gohub_wagon_other_ban_note_count(m);
			if (counter > 0)
			{
				OtherBanAndNoteSpecialCond = new List<GohubWagSpecCond>();
				for (int i = 0; i < counter; ++i)
				{
					OtherBanAndNoteSpecialCond.Add(new GohubWagSpecCond(GohubClient.gohub_wagon_other_ban_note(m, i)));
				}
			}
		}

		private static string ToString(DateTime date)
		{
			return date.ToString("dd.MM.yyyy");
		}

		/// <summary>
		/// Освобождает объект.
		/// </summary>
		public void Dispose()
		{

		}

		/// <summary>
		/// Every scalar property is read here, so formatting makes one native call per field and
		/// may throw from CheckLastError.
		/// </summary>
		public override string ToString()
		{
			StringBuilder closeStr = new StringBuilder();
			StringBuilder newStr = new StringBuilder();
			StringBuilder exitStr = new StringBuilder();
			StringBuilder otherStr = new StringBuilder();
			// A group can be null when the wagon had none of that kind, so it is skipped.
			if (CloseRouteSpecialCond != null)
			{
				foreach (var s in CloseRouteSpecialCond)
				{
					// Each name is wrapped in parentheses with a trailing space. For example,
					// names A and B give "(A) (B) ". An absent or empty group prints as an empty
					// string.
					closeStr.AppendFormat("({0}) ", s.Name);
				}
			}

			if (NewBuildSpecialCond != null)
			{
				foreach (var s in NewBuildSpecialCond)
				{
					newStr.AppendFormat("({0}) ", s.Name);
				}
			}

			if (ExitBanSpecialCond != null)
			{
				foreach (var s in ExitBanSpecialCond)
				{
					exitStr.AppendFormat("({0}) ", s.Name);
				}
			}

			if (OtherBanAndNoteSpecialCond != null)
			{
				foreach (var s in OtherBanAndNoteSpecialCond)
				{
					otherStr.AppendFormat("({0}) ", s.Name);
				}
			}
			// The argument order must match the placeholder indexes 0..15 in the label text.
			// Adding a field means adding both a label and an argument at the same position.
			return string.Format("Номер вагону={0}, Адмiнiстрацiя належностi={1}, Власник={2}, Адмiнiстрацiя орендаря={3}, Орендар={4}, Оператор={5}, Тара={6}, Вантажопiдйомнiсть={7}, Ресурс до ремонту={8}, Дата ремонту={9}, Довгобазнiсть={10}, РТП={11}, Належнiсть до замкнутого маршруту={12}, Нова побудова={13}, Заборона виходу за межi={14}, Iншi заборони та особливi примiтки={15}"
											, Num
											, AdmOwnerName
											, Owner
											, AdmRenterName
											, Renter
											, Operator
											, Tare
											, Capacity
											, ResourceBeforeRepair
											, PlanRepairDateText
											, LongBaseText
											, RtpBan
											, closeStr.ToString()
											, newStr.ToString()
											, exitStr.ToString()
											, otherStr.ToString());
		}
	}
}
