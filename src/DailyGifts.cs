using UnityEngine;
using System;

public class DailyGifts : MonoBehaviour {

	public GameObject giftGui;

	public int days;

	bool test;

	void Start () {
		
		// Получить из SecurityValue значение дней
		// если это значение больше количества наград - прекратить работу скрипта
		// Иначе
		// Проверить наличие ключа LastPlayTime
		// Если ее нет - первый вход, показать магазин наград
		// Сохранить текущую дату как LastPlayTime
		// Записать в SecurityValue что теперь день 1
		// Eсли есть - проверить разницу между датами
		// Получить из SecurityValue значение дней
		// если значение меньше максимума:
		// Показать магазин наград
		// Записать в SecurityValue что теперь день +1
		// В остальных случаях - в плеере действий не производить

		// Скрываем окно наград
		giftGui.SetActive(false);
		
		// Получаем текущий день из SecurityValues
		int curDay = SecureValues.GetCurDay();
		// если день  > длины массива наград - заканчиваем работу скрипта
		if (curDay > days) {
			this.enabled = false; 
		} else {
			
			// Создаем переменную с текущей датой
			DateTime now = DateTime.Now;
		
			// Создаем переменную с последнеей датой входа в игру
			DateTime lastPlayTime = DateTime.Now;
		
			// Проверка на первый вход - если это первый вход, выводим панель с наградой

			if (PlayerPrefs.HasKey("LastPlayTime")) {
			
				// Without a saved date, lastPlayTime stays equal to now, so the gap check below
				// fails and a first launch shows only the day-one gift.
				lastPlayTime = SecureValues.GetDateLate();

			} else {
				// Если это первый вход - выводим сообщение на первый день
				curDay = 1;
			
				// Показать панель наград
				giftGui.SetActive(true);
			
				// Записываем текущую дату в ключ LastPlayTime
				SecureValues.SetDateLate(now.ToString());
			
				// Записываем первый день в CurDay
				SecureValues.SetCurDay(curDay.ToString());
			}
		
			// Проверяем последнее время входа и сегодняшнаю дату
			if (DateTime.Compare(lastPlayTime, now) <= 0) {	
			
				// Вычисляем разницу в днях между сегодняшним днем и последним входом в игру
				if ((now - lastPlayTime).TotalDays > 1) {
					
					// Получаем текущий день
					curDay = SecureValues.GetCurDay();
					// The counter stops advancing at days, so no gift appears after that day.
					if (curDay < days) {
						// Показать панель с наградами
						giftGui.SetActive(true);
						// Записываем текущую дату в ключ LastPlayTime
						SecureValues.SetDateLate(now.ToString());
						// Записываем день в пременную и SecurityValue
						SecureValues.SetCurDay((curDay + 1).ToString());
					} 
				}
			}
		}
	}
}
