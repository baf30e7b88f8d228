<%@ WebHandler Class="JSON.Logistics.Garmerex.GenSingleLabel" %>
